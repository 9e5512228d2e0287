using System.Collections;
using UnityEngine;

/// <summary>
/// Burst fire: 轮数 rounds of 每轮数量 bullets from the damage's source (来源, the weapon), 间隔 seconds
/// apart at 攻击速度 1. Each bullet gets the damage by 设置子弹伤害.
/// </summary>
public class 攻击方式_连射
{
    private Transform 子弹;
    private int 轮数;
    private int 每轮数量;
    private float 间隔;
    private float 攻击速度;
    private 伤害参数类 伤害参数;

    // ref values can't be kept in a class, so 攻击速度 is copied and 启用 is not used.
    public 攻击方式_连射(Transform 子弹, int 轮数, int 每轮数量, int 间隔, ref bool 启用, ref float 攻击速度, 伤害参数类 伤害参数)
    {
        this.子弹 = 子弹;
        this.轮数 = 轮数;
        this.每轮数量 = 每轮数量;
        this.间隔 = 间隔;
        this.攻击速度 = 攻击速度;
        this.伤害参数 = 伤害参数;
    }

    public IEnumerator 连发弹幕()
    {
        Transform 发射器 = 伤害参数.来源;
        for (int i = 0; i < 轮数; i++)
        {
            for (int j = 0; j < 每轮数量; j++)
            {
                Transform 新子弹 = Object.Instantiate(子弹, 发射器.position, 发射器.rotation);
                新子弹.gameObject.SetActive(true);
                新子弹.SendMessage("设置子弹伤害", 伤害参数);
            }
            yield return new WaitForSeconds(间隔 / 攻击速度);
        }
    }
}
