/// <summary>
/// Where spawners place enemies: on the border around the view, or at fixed points.
/// </summary>
public enum 敌人刷新方式
{
    随机位置,
    固定位置
}
