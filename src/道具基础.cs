using UnityEngine;

/// <summary>
/// The script on every item prefab (玩家状态.道具数量变化 makes the object and sends it "创建道具"). It
/// keeps the item's ID and goes once the player holds none of the item.
/// </summary>
public class 道具基础 : MonoBehaviour
{
    //道具ID
    protected int ID;

    void 创建道具(int ID)
    {
        this.ID = ID;
    }

    void 刷新道具数量()
    {
        // The message comes before 道具数量变化 drops a used-up entry, so a count of 0 or less is gone too.
        if (!玩家状态.玩家道具.ContainsKey(ID) || 玩家状态.玩家道具[ID] <= 0)
        {
            Destroy(gameObject);
        }
    }
}
