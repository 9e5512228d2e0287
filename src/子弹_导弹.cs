/*
 * Drives an accelerating missile along its up axis, with speed rising by 飞行加速度 per second toward
 * 飞行最高速度. Start finds the 前, 中 and 后 children and sends 阶段_前. 触发 runs on a qualifying hit or
 * through Invoke after 飞行时间, and for a non-piercing missile it sends 阶段_后. That stage releases 后
 * with new damage parameters whose source is this missile, then destroys the missile at once.
 */
using UnityEngine;

public class 子弹_导弹 : 子弹属性
{
    [SerializeField] private float 飞行速度;
    [SerializeField] private float 飞行最高速度;
    [SerializeField] private float 飞行时间 = 3;
    [SerializeField] private float 飞行加速度 = 1;
    [SerializeField] private bool 是否穿透;
    [SerializeField] float 推力;
    Transform 前;
    Transform 中;
    Transform 后;
    private bool 是否移动 = true;

    bool 停止;
    public void 设置子弹伤害(伤害参数类 伤害参数)
    {
        this.伤害参数 = 伤害参数;
    }
    /// <summary>
    /// 子弹移动
    /// </summary>

    void 移动()
    {
        // The cap is checked before adding, so speed can pass it by one frame's step. For example,
        // with a cap of 10, speed 9.9, 飞行加速度 6 and a 0.05 s frame, speed ends at 10.2 and then
        // stays there.
        if (飞行速度 < 飞行最高速度)
        {
            飞行速度 += 飞行加速度 * Time.deltaTime;
        }
        transform.position += transform.up * 飞行速度 * Time.deltaTime;

    }

    // Use this for initialization
    void Start()
    {
        前 = 寻找物体("前");
        中 = 寻找物体("中");
        后 = 寻找物体("后");
        transform.SendMessage("阶段_前", SendMessageOptions.DontRequireReceiver);
        Invoke("触发", 飞行时间);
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
            // 前 follows the launcher when one is set; otherwise it stays at the launch point in
            // world space.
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
            // 后 is detached before Destroy(gameObject) below, so it survives while 中 and the
            // missile are removed.
            后.SetParent(null);
            伤害参数类 子伤害参数 = new 伤害参数类(伤害参数.伤害, 伤害参数.类型, transform, 玩家状态.Player, null, 伤害参数.阵营);
            后.SendMessage("设置子弹伤害", 子伤害参数);
            if (!后.GetComponent<自动销毁>())
            {
                后.gameObject.AddComponent<自动销毁>();
            }
        }

        transform.GetComponent<Collider>().enabled = false;
        Destroy(gameObject);
    }
}
