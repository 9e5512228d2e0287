/*
 * Maps one Bmob table row to typed fields: readFields copies values out of a BmobInput after the
 * base fields, and write puts them into a BmobOutput under the same keys. The integers 载具, 材料, 困难
 * and 威胁 are stored as strings and parsed back on read. 被动道具 is stored as a flat string list of
 * alternating keys and values. After readFields the dictionary and both weapon lists are non-null,
 * which write relies on.
 */
using System.Collections.Generic;
using UnityEngine;
using cn.bmob.io;
using CodeStage.AntiCheat.ObscuredTypes;

public class Bmob数据表: BmobTable{

	//定义该类对应的表的表名
	public const string TABLENAME="zhanche_04";

	//定义表的字段
	public string playerName{get;set;}
    public BmobInt 分数 { get; set; }
    public string 版本 { get; set; }
    public string 游戏时间 { get; set; }
    public Dictionary<int,ObscuredInt> 被动道具 { get; set; }
    public List<int> 武器 { get; set; }
    public List<int> 僚机武器 { get; set; }
    public string 平台 { get; set; }
    public int 载具 { get; set; }
    public string IP { get; set; }

    public int 材料 { get; set; }
    public int 困难 { get; set; }
    public int 威胁 { get; set; }

	//反序列化数据的方法
	
	public override void readFields (BmobInput input)
	{
		base.readFields(input);
		分数 = input.getInt("score");
		playerName=input.getString("playerName");
        版本 = input.getString("versions");
        游戏时间 = input.getString("gameTime");
        平台 = input.getString("pingtai");

        string str = input.getString("zaijv");
        // A null or empty stored string leaves the field at its current value, which is 0 on a
        // fresh object; non-numeric text makes int.Parse throw.
        if (str != "" && str != null) 载具 = int.Parse(str);

        str =input.getString("cailiao");
        if(str!=""&&str!=null)材料= int.Parse (str);

        str=input.getString("kunnan");
        if (str != "" && str != null) 困难 = int.Parse(str);

        str=input.getString("weixie");
        if (str != "" && str != null) 威胁 = int.Parse(str);

        IP = input.getString("IP");


        List<string> beidong = input.getList<string>("beidong_daojv");
        被动道具 = new Dictionary<int, ObscuredInt>();
        // The list alternates key and value, so ["3","2","7","1"] becomes {3:2, 7:1}; a null or
        // one-element list leaves the dictionary empty, and a repeated key makes Dictionary.Add
        // throw.
        if (beidong!=null&&beidong.Count > 1)
        {
            for (int i = 0; i < beidong.Count; i += 2)
            {
                被动道具.Add(int.Parse(beidong[i]), int.Parse(beidong[i + 1]));
            }
        }
        武器 = input.getList<int>("wuqi");

        if (武器 == null) 武器 = new List<int>();

        僚机武器 = input.getList<int>("wuqi_liaoji");

        if (僚机武器 == null) 僚机武器 = new List<int>();
    }

    //序列化数据的方法
    public override void write(BmobOutput output,bool all)
	{
		base.write(output,all);
        output.Put("score", 分数);
        output.Put("playerName", playerName);
        output.Put("versions", 版本);
        output.Put("gameTime", 游戏时间);
        output.Put("pingtai", 平台);
        output.Put("zaijv", 载具.ToString());
        output.Put("cailiao", 材料.ToString());
        output.Put("kunnan", 困难.ToString());
        output.Put("weixie", 威胁.ToString());

        List<string> beidong = new List<string>();
        // Flattens the dictionary back into the alternating key/value form that readFields pairs
        // up; 被动道具 must already be set on a new row before it is written.
        foreach (var key in 被动道具.Keys)
        {
            beidong.Add(key.ToString());
            beidong.Add(被动道具[key].ToString());
        }
        output.Put("beidong_daojv", beidong);
        output.Put("wuqi", 武器);
        output.Put("wuqi_liaoji", 僚机武器);
        output.Put("IP", IP);
    }
}
