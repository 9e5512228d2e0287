/// <summary>
/// Structure of the target, passed to 伤害计算. The player counts as 无特别.
/// </summary>
public enum 敌人种类_结构
{
    无特别
}
