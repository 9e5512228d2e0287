using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Anti-cheat ledger: keeps its own tally of every change 玩家状态 reports since the run began; a tally
/// that disagrees with 玩家状态's value marks the player (游戏设置.黑名单).
/// </summary>
public static class 验证系统
{
    private static int 难度;
    private static int 材料;
    private static Dictionary<int, int> 武器 = new Dictionary<int, int>();
    private static Dictionary<int, int> 道具 = new Dictionary<int, int>();

    /// <summary>
    /// 玩家状态.状态初始化 calls this after its reset, so the tally starts from the run's values.
    /// </summary>
    public static void 初始化()
    {
        难度 = 玩家状态.困难等级;
        材料 = 玩家状态.材料;
        武器 = new Dictionary<int, int>();
        道具 = new Dictionary<int, int>();
    }

    public static void 验证难度(int 变化)
    {
        难度 += 变化;
        if (难度 != 玩家状态.困难等级) 游戏设置.黑名单 = true;
    }

    public static void 验证材料(int 变化)
    {
        材料 += 变化;
        if (材料 != 玩家状态.材料) 游戏设置.黑名单 = true;
    }

    public static void 验证武器(int 道具ID, int 数量变化)
    {
        验证数量(武器, 玩家状态.玩家武器, 道具ID, 数量变化);
    }

    public static void 验证道具(int 道具ID, int 数量变化)
    {
        验证数量(道具, 玩家状态.玩家道具, 道具ID, 数量变化);
    }

    private static void 验证数量(Dictionary<int, int> 记录, Dictionary<int, ObscuredInt> 实际, int ID, int 变化)
    {
        // Like 玩家状态, a count at zero or below is gone.
        int 数量 = (记录.ContainsKey(ID) ? 记录[ID] : 0) + 变化;
        if (数量 > 0) 记录[ID] = 数量;
        else 记录.Remove(ID);

        int 实际数量 = 实际.ContainsKey(ID) ? (int)实际[ID] : 0;
        if (实际数量 < 0) 实际数量 = 0;
        if ((数量 > 0 ? 数量 : 0) != 实际数量) 游戏设置.黑名单 = true;
    }
}
