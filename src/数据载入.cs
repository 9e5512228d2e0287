/*
 * Walks a three-level hierarchy of region, block and building, and tells each 区块建筑生成 found to
 * store its data while filling a progress bar. Update loads scene 1 once both the server
 * connection and this loading have finished.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class 数据载入 : MonoBehaviour
{
    [SerializeField]
    private Transform 区块建筑;
    [SerializeField]
    private Image 进度条;
    bool 加载中 = true;
    void Start()
    {
        载入_区块建筑数据();
    }
    void Update()
    {
        if (!连接服务器初始化.连接中 && !加载中)
        {
            // Set back to true so the scene load is requested only once.
            加载中 = true;
            主菜单.载入场景(1);
        }
    }
    private void 载入_区块建筑数据()
    {
        if (区块建筑 == null)
        {
            // With no root assigned, loading counts as finished and only the server connection is
            // waited for.
            加载中 = false;
            return;
        }
        List<区块建筑生成> 建筑列表 = new List<区块建筑生成>();
        for (int i = 0; i < 区块建筑.childCount; i++)
        {
            Transform 区域 = 区块建筑.GetChild(i);
            for (int j = 0; j < 区域.childCount; j++)
            {
                Transform 区块 = 区域.GetChild(j);
                for (int k = 0; k < 区块.childCount; k++)
                {
                    区块建筑生成 建筑 = 区块.GetChild(k).GetComponent<区块建筑生成>();
                    if (建筑 != null)
                    {
                        建筑列表.Add(建筑);
                    }
                }
            }
        }
        for (int i = 0; i < 建筑列表.Count; i++)
        {
            建筑列表[i].存_区块建筑数据();
            // The bar stops at 90%. Example: building 3 of 10 gives 0.27.
            进度条.fillAmount = (float)(i + 1) / 建筑列表.Count * 0.9f;
        }
        加载中 = false;
    }
}
