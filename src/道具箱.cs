using UnityEngine;

/// <summary>
/// An item lying in the world. The Player picks it up by touching it: turrets and chips go to the parts
/// bar (the crate stays while the bar is full), other items to 玩家状态.
/// </summary>
public class 道具箱 : MonoBehaviour
{
    private int 道具ID;
    private 道具种类 种类;

    public void 设置ID(int 道具ID, 道具种类 种类)
    {
        this.道具ID = 道具ID;
        this.种类 = 种类;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag != "Player") return;
        if (种类 == 道具种类.炮台 || 种类 == 道具种类.芯片)
        {
            //道具栏已满
            if (!玩家状态.Player.GetComponent<玩家属性>().获得道具(new 炮台属性类(道具ID, 0))) return;
        }
        else
        {
            玩家状态.道具数量变化(道具ID, 1);
        }
        Destroy(gameObject);
    }
}
