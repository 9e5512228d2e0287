/*
 * Manages the shared four-slot accessory array. A new item either merges with enough identical
 * items into an upgraded one or fills the first free slot, and then the item display is refreshed.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine;

public class 玩家属性 : MonoBehaviour
{
    /// <summary>
    /// 道具组
    /// </summary>
    public static 炮台属性类[] 道具组 = new 炮台属性类[4];

    /// <summary>
    /// 获得道具,返回false为道具池已满
    /// </summary>
    public bool 获得道具(炮台属性类 item)
    {
        int ID = item.ID;
        //开启背包空格升级
        bool 开启背包空格 = false;

        int 相同数量 = 1;
        List<int> 相同槽位 = new List<int>();
        for (int i = 0; i < 道具组.Length; i++)
        {
            if (道具组[i] != null)
            {
                if (道具组[i].ID == ID)
                {
                    相同数量++;
                    相同槽位.Add(i);
                }
                if (字典.配件升级.ContainsKey(ID))
                {
                    // The incoming item counts toward the recipe, so with a 数量 of 3, two matching
                    // slots are enough; the check runs during the scan, as soon as enough matches
                    // are seen.
                    if (相同槽位.Count >= 字典.配件升级[ID].数量 - 1)
                    {
                        for (int k = 0; k < 相同槽位.Count; k++)
                        {
                            // ID 0 marks a slot as free for the placement loop below.
                            道具组[相同槽位[k]] = new 炮台属性类(0, 0);
                        }
                        // A recursive call places the synthesized item, may merge again and
                        // refreshes the display; the new item gets the level item had before the
                        // post-increment.
                        获得道具(new 炮台属性类(字典.配件升级[ID].合成ID, item.等级++));
                        return true;
                    }
                }
            }
        }
        for (int i = 0; i < 道具组.Length; i++)
        {
            // Both null and ID 0 count as empty.
            if (道具组[i] == null || 道具组[i].ID == 0)
            {
                道具组[i] = new 炮台属性类(ID, item.等级);
                开启背包空格 = true;
                break;
            }
        }
        下道具.GetComponent<下道具>().刷新道具(道具组);
        // False when all four slots are full.
        return 开启背包空格;
    }

    [SerializeField]
    Transform 下道具;
}
