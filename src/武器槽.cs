using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A weapon slot (tag "武器槽", with a collider for 下道具's click). Its turret and chips are its direct
/// children; the chips' bonuses are gathered here for the turret.
/// </summary>
public class 武器槽 : MonoBehaviour
{
    public enum 武器槽类型 { 玩家, 僚机 }

    //本局的武器槽, made afresh by 玩家状态.状态初始化
    public static List<武器槽> 主武器槽 = new List<武器槽>();
    public static List<武器槽> 僚机武器槽 = new List<武器槽>();

    public 武器槽类型 类型;
    public 部位类型 部位;

    //当前炮台
    private Transform 炮台;
    public int 炮台ID { get; private set; }

    //每个芯片最近一次注册的参数
    private Dictionary<Transform, 芯片强化参数> 芯片参数 = new Dictionary<Transform, 芯片强化参数>();
    //芯片加成合计, read by the turret
    public 芯片强化参数 芯片加成 { get; private set; } = new 芯片强化参数();

    void Start()
    {
        // Start, so 玩家状态.Awake has already made the lists afresh.
        if (类型 == 武器槽类型.玩家) 主武器槽.Add(this);
        else 僚机武器槽.Add(this);
    }

    /// <summary>
    /// 安装炮台: a turret already there is dropped as an item
    /// </summary>
    public void 安装炮台(int 道具ID)
    {
        if (炮台)
        {
            物品掉落.掉落物品(炮台ID, transform.position, 3f);
            玩家状态.道具数量变化(炮台ID, -1);
            Destroy(炮台.gameObject);
        }
        炮台 = 生成(道具ID);
        炮台ID = 道具ID;
        玩家状态.道具数量变化(道具ID, 1);
    }

    /// <summary>
    /// 安装芯片
    /// </summary>
    public void 安装芯片(int 道具ID)
    {
        生成(道具ID).GetComponent<炮台升级芯片_基础>().初始化();
    }

    /// <summary>
    /// Each chip calls this every 属性刷新频率; the total starts again from the defaults each time.
    /// </summary>
    public void 芯片注册(Transform 芯片, 芯片强化参数 参数)
    {
        芯片参数[芯片] = 参数;
        芯片强化参数 合计 = new 芯片强化参数();
        foreach (芯片强化参数 item in 芯片参数.Values)
        {
            芯片强化参数.计算属性(合计, item);
        }
        芯片强化参数.克隆(芯片加成, 合计);
    }

    private Transform 生成(int 道具ID)
    {
        Transform 物体 = Instantiate(Resources.Load(字典.道具[道具ID].地址, typeof(Transform))) as Transform;
        物体.position = transform.position;
        物体.rotation = transform.rotation;
        物体.SetParent(transform);
        return 物体;
    }
}
