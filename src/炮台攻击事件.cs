/*
 * Pairs the firing turret with the bullet it produced.
 */
using UnityEngine;

public class 炮台攻击事件
{
    public Transform 炮台;
    public Transform 子弹;
    public 炮台攻击事件(Transform 炮台,Transform 子弹)
    {
        this.炮台 = 炮台;
        this.子弹 = 子弹;
    }

}
