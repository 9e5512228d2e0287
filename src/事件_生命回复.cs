/// <summary>
/// Raised by 玩家状态 when the player heals.
/// </summary>
public class 事件_生命回复
{
    public int 回复量;
    public 事件_生命回复(int 回复量)
    {
        this.回复量 = 回复量;
    }
}
