using UnityEngine;

/// <summary>
/// The damage packet handed from bullets, melee, DoT and skills to their targets. Not serializable,
/// so a field of this type stays null until something sets it.
/// </summary>
public class 伤害参数类
{
    public int 伤害;
    public 伤害参数类型 类型;
    //造成伤害的物体
    public Transform 来源;
    //发射者
    public Transform 发射器;
    //被击中的物体, set by the target
    public Transform 目标;
    public 阵营 阵营;

    /// <summary>
    /// Copy, so the receiver can change 伤害 and 目标 without touching the sender's object.
    /// </summary>
    public 伤害参数类(伤害参数类 源)
    {
        伤害 = 源.伤害;
        类型 = 源.类型;
        来源 = 源.来源;
        发射器 = 源.发射器;
        目标 = 源.目标;
        阵营 = 源.阵营;
    }

    public 伤害参数类(int 伤害, 伤害参数类型 类型, Transform 来源, Transform 发射器, Transform 目标, 阵营 阵营)
    {
        this.伤害 = 伤害;
        this.类型 = 类型;
        this.来源 = 来源;
        this.发射器 = 发射器;
        this.目标 = 目标;
        this.阵营 = 阵营;
    }
}
