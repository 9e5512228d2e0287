using UnityEngine;

/// <summary>
/// Raised by 敌人属性 when an enemy dies.
/// </summary>
public class 事件_敌人死亡类
{
    public Transform 敌人;
    public 事件_敌人死亡类(Transform 敌人)
    {
        this.敌人 = 敌人;
    }
}
