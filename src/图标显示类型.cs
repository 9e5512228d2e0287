/// <summary>
/// How a creature's icon is shown; any value but 不显示 gives it a 生物图标显示.
/// </summary>
public enum 图标显示类型
{
    不显示,
    显示
}
