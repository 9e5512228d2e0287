/// <summary>
/// Raised by 玩家状态 when the player is hit, after difficulty scaling.
/// </summary>
public class 事件_受伤类
{
    public 伤害参数类 伤害参数;
    public 事件_受伤类(伤害参数类 伤害参数)
    {
        this.伤害参数 = 伤害参数;
    }
}
