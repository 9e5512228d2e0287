/*
 * Drives a bullet through three visual stages held in child transforms 前, 中 and 后. Start fills in
 * missing children, broadcasts 阶段_前 and schedules the end of life; 阶段_前 hides 中 and 后 and, after
 * 前段延迟, triggers 阶段_中, which snaps the bullet to its emitter and shows 中. 阶段_后 runs at lifetime
 * end or on a hit: it detaches 后 and destroys the bullet. Stages are sent with SendMessage, so
 * other components on the object that have a matching method name also run.
 */
using UnityEngine;

public class 子弹基础_前中后 : 子弹属性
{
    [SerializeField]
    protected Transform 前;

    [SerializeField]
    protected Transform 中;

    [SerializeField]
    protected Transform 后;

    [SerializeField]
    private Vector2 生命周期范围 = Vector2.zero;

    [SerializeField]
    private float 前段延迟 = 0;

    [SerializeField]
    private bool 是否穿透=false;
    [SerializeField]
    private bool 跟随发射器角度 = false;

    void Start()
    {
        初始化();
        // Lifetime is drawn between 生命周期范围.x and .y, e.g. (2,4) gives anything from 2 to 4
        // seconds.
        Invoke("周期结束", Random.Range(生命周期范围.x, 生命周期范围.y));
    }
    void 周期结束()
    {

        transform.SendMessage("阶段_后",SendMessageOptions.DontRequireReceiver);

    }

    private void OnTriggerEnter(Collider other)
    {
        if (是否穿透) return;

        // With one argument this resolves to the Transform-returning 判断攻击, which only checks camp
        // and tag and sends no damage; a non-null result ends the bullet.
        if (判断攻击(other.transform)) transform.SendMessage("阶段_后", SendMessageOptions.DontRequireReceiver);
    }


    #region 基础
    protected void 初始化()
    {
        if (!前) 前 = 寻找物体("前");
        if (!中) 中 = 寻找物体("中");
        if (!后) 后 = 寻找物体("后");

        transform.SendMessage("阶段_前", SendMessageOptions.DontRequireReceiver);
    }

    private Transform 寻找物体(string str)
    {
        if (transform.Find(str))
        {
            return transform.Find(str);
        }
        else
        {
            Debug.Log("警告:" + transform.name + " 物体作为子弹没有阶段物体:" + str);
            return null;
        }
    }
    #endregion

    #region 阶段

    public void 阶段_前()
    {
        if (前 != null)
        {
            // 前 follows the emitter, or the scene root when there is none, rather than the moving
            // bullet.
            if (伤害参数.发射器) 前.SetParent(伤害参数.发射器);
            else 前.SetParent(null);
            前.position = transform.position;
        }
        if (后 != null)
        {
            后.gameObject.SetActive(false);
        }
        if (中 != null)
        {
            中.gameObject.SetActive(false);
        }

        Invoke("前段延时",前段延迟-0.01f);
    }

    private void 前段延时()
    {
        transform.SendMessage("阶段_中", SendMessageOptions.DontRequireReceiver);
    }

    public void 阶段_中()
    {
        if (伤害参数.发射器)
        {
            if (跟随发射器角度)
            {
                transform.eulerAngles = 伤害参数.发射器.eulerAngles;
            }
            transform.position= 伤害参数.发射器.position;
        }
        if (中 != null)
        {
            中.gameObject.SetActive(true);
        }
    }

    public void 阶段_后()
    {
        if (中 != null)
            中.transform.gameObject.SetActive(false);

        if (后 != null)
        {
            后.transform.gameObject.SetActive(true);

            // 后 is detached first because destroying the bullet would also destroy its children.
            后.SetParent(null);

            if (!后.GetComponent<自动销毁>()) 后.gameObject.AddComponent<自动销毁>();
        }


        transform.GetComponent<Collider>().enabled = false;

        Destroy(gameObject);
    }
    #endregion
}
