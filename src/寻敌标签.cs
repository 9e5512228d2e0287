/// <summary>
/// Target filter for 自动寻敌. Each name equals the tag string it stands for (compared with ToString()).
/// </summary>
public enum 寻敌标签
{
    Player,
    敌人,
    友方,
    建筑
}
