using UnityEngine;

/// <summary>
/// The objects 敌人死亡后 activates when its pool fills.
/// </summary>
[System.Serializable]
public class 激活物体方式
{
    public Transform[] 物体;
}
