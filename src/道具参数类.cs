/// <summary>
/// One row of 字典.道具. The last digit of an item ID is its level.
/// </summary>
public class 道具参数类
{
    public string Name { get; private set; }

    public 道具种类 道具种类 { get; private set; }

    /// <summary>
    /// 部位
    /// </summary>
    public 部位类型 部位 { get; private set; }

    //图标 (Resources, Sprite)
    public string 图片 { get; private set; }

    //预制体 (Resources, Transform)
    public string 地址 { get; private set; }

    public 道具参数类(int ID, string Name, 道具种类 道具种类, 部位类型 部位 = 部位类型.无)
    {
        this.Name = Name;
        this.道具种类 = 道具种类;
        this.部位 = 部位;
        // Paths come from the ID, like 机型参数类's.
        this.图片 = "Texture/UI/道具/" + ID;
        this.地址 = "物体/道具/" + ID;
    }
}
