/// <summary>
/// The game mode; 游戏设置.开始游戏 loads the scene of the same name (自定义模式 loads "测试模式").
/// </summary>
public enum 游戏模式
{
    冒险模式,
    无尽模式,
    防御模式,
    自定义模式,
    无尽梦魇
}
