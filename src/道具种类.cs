/// <summary>
/// Item category, read from 字典.道具 and handed to 道具箱.设置ID.
/// </summary>
public enum 道具种类
{
    炮台,
    主动道具,
    被动道具,
    芯片
}
