/// <summary>
/// Which skill-bar button a skill binds to. Airframe skills use 机型技能一; every weapon skill shares 其他.
/// </summary>
public enum 技能按键类型
{
    机型技能一,
    其他
}
