/*
 * Moves a projectile along its up axis at a speed scaled by difficulty, and stages three children
 * that are found by name: 前 is detached at launch and 后 stays hidden until a hit. Start sends 阶段_前
 * through SendMessage and schedules destruction after 飞行时间. A qualifying trigger hit stops a
 * non-piercing shot and sends 阶段_后, which shows 后, turns off the collider and shortens the
 * remaining life to two seconds.
 */
using UnityEngine;

public class 子弹_光弹_等级提升 : 子弹属性
{
    [SerializeField]
    float 飞行时间 = 5;

    [SerializeField]
    private bool 是否穿透;
    [SerializeField] float 推力;
    [SerializeField] float 移速 = 10;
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
        // Speed grows with 玩家状态.困难等级, and this scaling is applied once here before any movement.
        移速 *= 1 + 玩家状态.困难等级 / 10;
        Destroy(gameObject, 飞行时间);
    }

    /// <summary>
    /// 寻找物体
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    Transform 寻找物体(string str)
    {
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
    private void 阶段_前()
    {
        if (前 != null)
        {
            // 前 is detached so it stays at the launch point instead of following the projectile,
            // which is why OnDestroy removes it separately.
            前.SetParent(null);
            前.position = transform.position;


        }
        if (后 != null)
            后.gameObject.SetActive(false);
    }
    private void 阶段_中()
    {

    }
    private void 阶段_后()
    {
        if (中 != null)
            中.transform.gameObject.SetActive(false);
        if (后 != null)
            后.transform.gameObject.SetActive(true);
        transform.GetComponent<Collider>().enabled = false;

        Destroy(gameObject, 2);
    }
    void OnDestroy()
    {
        if (前)
        {
            Destroy(前.gameObject);
        }
    }
}
