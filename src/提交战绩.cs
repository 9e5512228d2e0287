using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using cn.bmob.io;

/// <summary>
/// On the death screen: scores the finished run, shows the score and submits the run to the server.
/// </summary>
public class 提交战绩 : MonoBehaviour
{
    [SerializeField]
    private Text 成绩显示;

    public void 计算成绩()
    {
        // Time survived weighs by difficulty, each level adds 100.
        int 分数 = (int)(玩家状态.游戏时间 * 玩家状态.困难等级) + 玩家状态.等级 * 100;
        成绩显示.text = "成绩: " + 分数;

        Bmob数据表 数据 = new Bmob数据表();
        数据.分数 = new BmobInt(分数);
        数据.版本 = 游戏设置.当前版本;
        数据.游戏时间 = ((int)玩家状态.游戏时间).ToString();
        数据.平台 = 游戏设置.平台.ToString();
        数据.载具 = 加载机型.加载机型ID;
        数据.材料 = 玩家状态.材料;
        数据.困难 = 玩家状态.困难等级;
        数据.威胁 = (int)玩家状态.城市威胁度;
        数据.被动道具 = new Dictionary<int, ObscuredInt>(玩家状态.玩家道具);
        数据.武器 = new List<int>();
        foreach (var item in 武器槽.主武器槽)
        {
            数据.武器.Add(item.炮台ID);
        }
        数据.僚机武器 = new List<int>();
        foreach (var item in 武器槽.僚机武器槽)
        {
            数据.僚机武器.Add(item.炮台ID);
        }
        BmobServer.Insert(Bmob数据表.TABLENAME, 数据);
    }
}
