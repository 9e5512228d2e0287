using UnityEngine;

/// <summary>
/// One entry of 敌人刷新_固定数量刷新: which enemy and how many of it.
/// </summary>
[System.Serializable]
public class 敌人刷新内容
{
    public Transform 刷新目标;
    public int 刷新数量;
}
