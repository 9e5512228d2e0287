using UnityEngine;

/// <summary>
/// Base of buffs. A buff is a copy of a buff prefab that lives as a child of its target.
/// </summary>
public class Buff基础 : MonoBehaviour
{
    /// <summary>
    /// Puts an active copy of buff on 目标, as its child, so it moves and is destroyed with it.
    /// </summary>
    public static void 生成Buff(Transform 目标, Transform buff)
    {
        Transform 新buff = Instantiate(buff, 目标.position, 目标.rotation);
        新buff.SetParent(目标);
        新buff.gameObject.SetActive(true);
    }
}
