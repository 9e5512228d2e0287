using System.Collections.Generic;

/// <summary>
/// The game's data tables.
/// </summary>
public static class 字典
{
    /// <summary>
    /// 道具: the last digit of an ID is the item's level
    /// </summary>
    public static Dictionary<int, 道具参数类> 道具 = new Dictionary<int, 道具参数类>()
    {
        //炮台
        { 1011, new 道具参数类(1011, "机枪", 道具种类.炮台, 部位类型.主炮) },
        { 1012, new 道具参数类(1012, "机枪", 道具种类.炮台, 部位类型.主炮) },
        { 1013, new 道具参数类(1013, "机枪", 道具种类.炮台, 部位类型.主炮) },
        { 1021, new 道具参数类(1021, "导弹发射器", 道具种类.炮台, 部位类型.副炮) },
        { 1022, new 道具参数类(1022, "导弹发射器", 道具种类.炮台, 部位类型.副炮) },
        //主动道具
        { 2011, new 道具参数类(2011, "维修包", 道具种类.主动道具) },
        //被动道具
        { 3011, new 道具参数类(3011, "装甲板", 道具种类.被动道具) },
        { 3021, new 道具参数类(3021, "能量电池", 道具种类.被动道具) },
        //芯片
        { 4011, new 道具参数类(4011, "自动化芯片", 道具种类.芯片) },
        { 4012, new 道具参数类(4012, "自动化芯片", 道具种类.芯片) },
    };

    /// <summary>
    /// 机型: one per airframe script, keyed by 加载机型.加载机型ID
    /// </summary>
    public static Dictionary<int, 机型参数类> 机型 = new Dictionary<int, 机型参数类>()
    {
        { 1, new 机型参数类(1, "战车", 200, 100, 10, 1, 操作模式.经典) },
        { 2, new 机型参数类(2, "战机", 120, 80, 12, 1, 操作模式.战机) },
        { 3, new 机型参数类(3, "猎手", 150, 80, 10, 1, 操作模式.猎手) },
        { 4, new 机型参数类(4, "坦克", 300, 150, 8, 1, 操作模式.坦克) },
        { 5, new 机型参数类(5, "战机1", 120, 60, 12, 1, 操作模式.战机1) },
    };

    /// <summary>
    /// 配件升级: 数量 alike parts in the bar merge into 合成ID
    /// </summary>
    public static Dictionary<int, 配件升级参数类> 配件升级 = new Dictionary<int, 配件升级参数类>()
    {
        { 1011, new 配件升级参数类(1012, 3) },
        { 1012, new 配件升级参数类(1013, 3) },
        { 1021, new 配件升级参数类(1022, 3) },
        { 4011, new 配件升级参数类(4012, 3) },
    };
}
