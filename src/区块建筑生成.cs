using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A building placed in a map block. The loading scene stores every building's data so the game can build the
/// blocks again later.
/// </summary>
public class 区块建筑生成 : MonoBehaviour
{
    public class 建筑数据
    {
        public string 名称;
        //在区块内的位置
        public Vector3 位置;
    }

    //区块建筑数据, 键为 "区域/区块"
    public static Dictionary<string, List<建筑数据>> 区块建筑数据 = new Dictionary<string, List<建筑数据>>();

    public void 存_区块建筑数据()
    {
        Transform 区块 = transform.parent;
        string 键 = 区块.parent.name + "/" + 区块.name;
        if (!区块建筑数据.ContainsKey(键))
        {
            区块建筑数据.Add(键, new List<建筑数据>());
        }
        区块建筑数据[键].Add(new 建筑数据 { 名称 = transform.name, 位置 = transform.localPosition });
    }
}
