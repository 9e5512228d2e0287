/// <summary>
/// Damage type, passed to 伤害计算 and 伤害显示_生成.
/// </summary>
public enum 伤害参数类型
{
    物理伤害
}
