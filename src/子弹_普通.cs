/*
 * Moves a bullet at the constant speed 移速 along its up axis and stages children named 前, 中 and 后
 * through SendMessage. After 飞行时间 the bullet either plays 阶段_后 or disappears silently, depending
 * on 飞行结束播放特效. A qualifying trigger hit on a non-piercing bullet stops it and plays 阶段_后. That
 * stage hides 中, frees 后 from the hierarchy, adds 自动销毁 to 后 when it is missing and destroys the
 * bullet in the same call.
 */
using UnityEngine;

public class 子弹_普通 : 子弹属性
{
    [SerializeField]
    float 飞行时间 = 5;
    [SerializeField] float 移速 = 10;
    [SerializeField]

    private bool 是否穿透;
    [SerializeField] float 推力;
    [SerializeField]private bool 飞行结束播放特效 ;
    Transform 前;
    Transform 中;
    Transform 后;
    private bool 是否移动 = true;
    // Use this for initialization
    void Start()
    {
        前 = 寻找物体("前");
        中 = 寻找物体("中");
        后 = 寻找物体("后");
        transform.SendMessage("阶段_前", SendMessageOptions.DontRequireReceiver);
        // Destroying the bullet earlier through 阶段_后 also cancels this pending Invoke, so 飞行结束
        // runs only for bullets that are still alive.
        Invoke("飞行结束", 飞行时间);
    }

    private void 飞行结束()
    {
        if (飞行结束播放特效)
        {
            transform.SendMessage("阶段_后", SendMessageOptions.DontRequireReceiver);
        }
        else
            Destroy(gameObject);
    }

    /// <summary>
    /// 寻找物体
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    Transform 寻找物体(string str)
    {
        // Find runs twice on success. A missing child only logs a warning and yields null, and
        // every stage method checks for null before use.
        if (transform.Find(str)) return transform.Find(str);
        else Debug.Log("警告:" + transform.name + " 物体作为子弹没有阶段物体:" + str);
        return null;
    }
    private void Update()
    {
        if (是否移动)
            移动();

    }

    private void 移动()
    {
        transform.position += transform.up * Time.deltaTime * 移速;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (判断攻击(other.transform, 推力))
            触发();
    }

    private void 触发()
    {
        if (是否穿透 == false)
        {
            是否移动 = false;
            transform.SendMessage("阶段_后", SendMessageOptions.DontRequireReceiver);       
        }
    }
    public void 阶段_前()
    {
        
        if (前 != null)
        {
            if (伤害参数.发射器)
            {
                前.SetParent(伤害参数.发射器);
            }
            else
            {
                前.SetParent(null);
            }
            前.position = transform.position;


        }
        if (后 != null)
            后.gameObject.SetActive(false);
    }
    public void 阶段_中()
    {

    }
    public void 阶段_后()
    {
        if (中 != null)
            中.transform.gameObject.SetActive(false);
        if (后 != null)
        {
            后.transform.gameObject.SetActive(true);
            后.SetParent(null);

            if (!后.GetComponent<自动销毁>())
            {
                后.gameObject.AddComponent<自动销毁>();
            }
        }

        transform.GetComponent<Collider>().enabled = false;
        Destroy(gameObject);
    }
}
