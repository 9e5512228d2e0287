/// <summary>
/// The platform the game is built for; it picks the movement multiplier and the input style.
/// </summary>
public enum 发布平台
{
    PC,
    安卓
}
