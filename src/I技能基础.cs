/// <summary>
/// Marker for skills, so 技能接口的扩展 can extend them. 技能基础 implements it.
/// </summary>
public interface I技能基础
{
}
