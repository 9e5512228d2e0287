using System.Collections;
using UnityEngine;

/// <summary>
/// Summons: a copy of each 召唤目标 appears at 发射器, active, and joins 阵营 through 设置子弹伤害.
/// </summary>
public class 攻击方式_召唤
{
    private Transform[] 召唤目标;
    private Transform 发射器;
    private 阵营 阵营;

    public 攻击方式_召唤(Transform[] 召唤目标, Transform 发射器, 阵营 阵营)
    {
        this.召唤目标 = 召唤目标;
        this.发射器 = 发射器;
        this.阵营 = 阵营;
    }

    public IEnumerator 召唤_全部()
    {
        foreach (Transform 目标 in 召唤目标)
        {
            Transform 召唤物 = Object.Instantiate(目标, 发射器.position, 发射器.rotation);
            召唤物.gameObject.SetActive(true);
            // The summon's own weapons carry its damage; this only gives it the side.
            召唤物.SendMessage("设置子弹伤害", new 伤害参数类(0, 伤害参数类型.物理伤害, 召唤物, 发射器, null, 阵营), SendMessageOptions.DontRequireReceiver);
        }
        yield return null;
    }
}
