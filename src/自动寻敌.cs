using UnityEngine;

/// <summary>
/// Finds the nearest object carrying one of the tags within 半径 of 自身.
/// </summary>
public class 自动寻敌
{
    private float 半径;
    private 寻敌标签[] 标签;
    private Transform 自身;

    public 自动寻敌(float 半径, 寻敌标签[] 标签, Transform 自身)
    {
        this.半径 = 半径;
        this.标签 = 标签;
        this.自身 = 自身;
    }

    /// <summary>
    /// The nearest match, or null when none is within the radius.
    /// </summary>
    public Transform 寻找目标()
    {
        Transform 目标 = null;
        float 最近距离 = 半径;
        foreach (寻敌标签 item in 标签)
        {
            // The enum names equal the tag strings.
            foreach (GameObject 物体 in GameObject.FindGameObjectsWithTag(item.ToString()))
            {
                float 距离 = Vector3.Distance(自身.position, 物体.transform.position);
                if (距离 <= 最近距离)
                {
                    最近距离 = 距离;
                    目标 = 物体.transform;
                }
            }
        }
        return 目标;
    }
}
