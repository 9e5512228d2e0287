using System;

/// <summary>
/// Game event bus. 执行事件 hands every event object (事件_受伤类, 事件_敌人死亡类, 炮台攻击事件 ...) to all
/// listeners of 事件监听; a listener picks the types it wants, e.g.
/// 触发事件.事件监听 += e => { if (e is 事件_受伤类 受伤) ... };
/// Listeners must remove themselves (-=) when they go away, since the bus is static.
/// </summary>
public static class 触发事件
{
    public static event Action<object> 事件监听;

    public static void 执行事件(object 事件)
    {
        if (事件监听 != null) 事件监听(事件);
    }
}
