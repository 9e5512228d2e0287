using UnityEngine;

/// <summary>
/// A turret. While 启用 it fires its bullet at the nearest enemy in reach; 攻击 fires one shot (the
/// airframe skills send "攻击" to their launchers). In a 武器槽 the slot's chip bonus sets its interval,
/// damage, reach and auto-aim.
/// </summary>
public class 炮台基础 : MonoBehaviour
{
    //自动攻击开关
    public bool 启用 = true;

    [SerializeField]
    private Transform 子弹;
    [SerializeField]
    private int 伤害 = 10;
    [SerializeField]
    private 伤害参数类型 类型;
    //攻击间隔(秒)
    [SerializeField]
    private float 攻击间隔 = 1;

    private 武器槽 槽;
    private float 计时;
    //不在武器槽时的参数
    private 芯片强化参数 默认参数 = new 芯片强化参数();

    void Start()
    {
        // 武器槽.安装炮台 makes the turret its direct child.
        if (transform.parent) 槽 = transform.parent.GetComponent<武器槽>();
    }

    void Update()
    {
        if (!启用) return;
        计时 += Time.deltaTime;
        // 攻击间隔百分百 100 is the set interval; the player's 攻击速度 divides it.
        if (计时 < 攻击间隔 * 参数().攻击间隔百分百 * 0.01f / 玩家状态.攻击速度) return;
        Transform 目标 = 寻找目标();
        if (!目标) return;
        计时 = 0;
        射击(目标);
    }

    /// <summary>
    /// 攻击: one shot along the turret's facing, turned to the target first with 自动寻敌
    /// </summary>
    public void 攻击()
    {
        射击(寻找目标());
    }

    private void 射击(Transform 目标)
    {
        芯片强化参数 加成 = 参数();
        if (加成.自动寻敌 && 目标)
        {
            transform.eulerAngles = 物体相关处理.计算两物角度(transform, 目标.position);
        }
        int 最终伤害 = (int)(伤害 * 加成.攻击力百分百 * 0.01f) + 加成.攻击力固定值;
        Transform 新子弹 = Instantiate(子弹, transform.position, transform.rotation);
        新子弹.gameObject.SetActive(true);
        新子弹.SendMessage("设置子弹伤害", new 伤害参数类(最终伤害, 类型, transform, transform, 目标, 阵营.Player));
        触发事件.执行事件(new 炮台攻击事件(transform, 新子弹));
    }

    private Transform 寻找目标()
    {
        return new 自动寻敌(参数().自动寻敌半径, new 寻敌标签[] { 寻敌标签.敌人 }, transform).寻找目标();
    }

    private 芯片强化参数 参数()
    {
        return 槽 ? 槽.芯片加成 : 默认参数;
    }
}
