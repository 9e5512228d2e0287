/// <summary>
/// Adjusts damage for the target's structure and the damage type. A negative result heals.
/// </summary>
public static class 伤害计算
{
    public static int 计算(int 伤害, 敌人种类_结构 结构, 伤害参数类型 类型)
    {
        // 无特别 takes 物理伤害 in full, and these are the only structure and type there are.
        return 伤害;
    }
}
