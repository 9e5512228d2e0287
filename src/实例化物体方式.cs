using UnityEngine;

/// <summary>
/// What 敌人死亡后 makes when its pool fills: the prefab (may be left empty) and where.
/// </summary>
[System.Serializable]
public class 实例化物体方式
{
    public Transform 物体;
    public Transform 坐标参照;
}
