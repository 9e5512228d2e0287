/*
 * Maps one Bmob row to typed fields with the same keys and layout as Bmob数据表, minus IP, 材料, 困难 and
 * 威胁, and with plain ints in 被动道具. readFields has no guards here: zaijv must hold numeric text and
 * beidong_daojv must be a non-null list of alternating keys and values, otherwise parsing or the
 * loop throws.
 */
using System.Collections.Generic;
using UnityEngine;
using cn.bmob.io;

public class 公告数据 : BmobTable {

    //定义该类对应的表的表名
    public const string TABLENAME = "gongao";

    //定义表的字段
    public string playerName { get; set; }
    public BmobInt 分数 { get; set; }
    public string 版本 { get; set; }
    public string 游戏时间 { get; set; }
    public Dictionary<int, int> 被动道具 { get; set; }
    public List<int> 武器 { get; set; }
    public List<int> 僚机武器 { get; set; }
    public string 平台 { get; set; }
    public int 载具 { get; set; }


    //反序列化数据的方法

    public override void readFields(BmobInput input)
    {
        base.readFields(input);
        分数 = input.getInt("score");
        playerName = input.getString("playerName");
        版本 = input.getString("versions");
        游戏时间 = input.getString("gameTime");
        平台 = input.getString("pingtai");
        // Parsed directly, so null, empty or non-numeric text throws here.
        载具 = int.Parse(input.getString("zaijv"));
        List<string> beidong = input.getList<string>("beidong_daojv");
        被动道具 = new Dictionary<int, int>();
        // Pairs consecutive entries, e.g. ["5","1"] gives {5:1}; an odd-length list indexes past
        // the end, and a repeated key throws.
        for (int i = 0; i < beidong.Count; i += 2)
        {
            被动道具.Add(int.Parse(beidong[i]), int.Parse(beidong[i + 1]));
        }
        武器 = input.getList<int>("wuqi");

        if (武器 == null) 武器 = new List<int>();

        僚机武器 = input.getList<int>("wuqi_liaoji");

        if (僚机武器 == null) 僚机武器 = new List<int>();
    }

    //序列化数据的方法
    public override void write(BmobOutput output, bool all)
    {
        base.write(output, all);
        output.Put("score", 分数);
        output.Put("playerName", playerName);
        output.Put("versions", 版本);
        output.Put("gameTime", 游戏时间);
        output.Put("pingtai", 平台);
        output.Put("zaijv", 载具.ToString());
        output.Put("gameTime", 游戏时间);
        List<string> beidong = new List<string>();
        // Rebuilds the alternating key/value list that readFields pairs back up.
        foreach (var key in 被动道具.Keys)
        {
            beidong.Add(key.ToString());
            beidong.Add(被动道具[key].ToString());
        }
        output.Put("beidong_daojv", beidong);
        output.Put("wuqi", 武器);
        output.Put("wuqi_liaoji", 僚机武器);
    }
}
