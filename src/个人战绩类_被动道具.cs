/*
 * Adds a passive-item count, held as a two-int vector, to the record type.
 */
using UnityEngine;
using UnityEngine.UI;

public class 个人战绩类_被动道具 : 个人战绩类
{
    /// <summary>
    /// 获得被动道具的数量
    /// </summary>
    public Vector2Int 被动道具
    {
        get;
        set;
    }
}
