using UnityEngine;

/// <summary>
/// Raised by 敌人属性 for every accepted hit, with the scaled copy of the damage.
/// </summary>
public class 事件_攻击判定成功类
{
    public Transform 目标;
    public 伤害参数类 伤害参数;
    public 事件_攻击判定成功类(Transform 目标, 伤害参数类 伤害参数)
    {
        this.目标 = 目标;
        this.伤害参数 = 伤害参数;
    }
}
