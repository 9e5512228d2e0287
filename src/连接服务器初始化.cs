using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using cn.bmob.io;

/// <summary>
/// Start-up exchange with the game server in the loading scene: reads the announcement table, then sets the
/// connection state and the newest version. 连接中 stays true until the answer is in.
/// </summary>
public class 连接服务器初始化 : MonoBehaviour
{
    public static bool 连接中 = false;

    void Awake()
    {
        // Set before any Update, so 数据载入 waits for the answer.
        连接中 = true;
    }

    void Start()
    {
        StartCoroutine(连接());
    }

    IEnumerator 连接()
    {
        //等待服务器回应
        yield return null;
        List<公告数据> 公告 = BmobServer.Find<公告数据>(公告数据.TABLENAME);
        游戏设置.连接状态 = true;
        if (公告.Count > 0)
        {
            //最后一条公告的版本为最新版本
            游戏设置.最新版本 = 公告[公告.Count - 1].版本;
        }
        连接中 = false;
    }
}
