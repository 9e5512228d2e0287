using UnityEngine;

/// <summary>
/// Drops items into the world as 道具箱.
/// </summary>
public static class 物品掉落
{
    /// <summary>
    /// A 道具箱 under 掉落物 at 位置 holding the item, pushed in a random direction at up to 力.
    /// </summary>
    public static void 掉落物品(int 道具ID, Vector3 位置, float 力)
    {
        Transform 箱 = Object.Instantiate(Resources.Load("物体/道具箱", typeof(Transform))) as Transform;
        // Onto the play plane (z = 0).
        箱.position = 位置 - new Vector3(0, 0, 位置.z);
        箱.SetParent(GameObject.Find("掉落物").transform);
        箱.GetComponent<道具箱>().设置ID(道具ID, 字典.道具[道具ID].道具种类);
        Vector3 方向 = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0).normalized;
        箱.GetComponent<Rigidbody>().velocity = 方向 * Random.Range(0f, 力);
    }
}
