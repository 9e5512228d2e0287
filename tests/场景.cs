using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[CollectionDefinition("引擎", DisableParallelization = true)]
public class 引擎集合 { }

/// <summary>
/// Base of every test: a fresh stand-in engine and the game's statics reset, then builders for the objects the
/// scripts look up. A test fails if the engine logged an error, unless it sets 允许错误.
/// </summary>
[Collection("引擎")]
public abstract class 场景 : IDisposable
{
    protected bool 允许错误;

    protected 场景()
    {
        EngineHost.Reset();
        cn.bmob.io.BmobServer.Clear();
        UnityEngine.Random.InitState(1);
        typeof(触发事件).GetField("事件监听", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        游戏设置.游戏模式 = 游戏模式.无尽模式;
        游戏设置.平台 = 发布平台.PC;
        游戏设置.打开调试模式 = false;
        游戏设置.伤害显示 = true;
        游戏设置.黑名单 = false;
        UI管理.是否打开UI = false;
        操作.移动方向 = Vector3.zero;
        操作.旋转方向 = Vector3.zero;
        操作.操作_模式 = 操作模式.经典;
        加载机型.加载机型ID = 1;
        玩家状态.攻击力加成 = 1f;
        玩家状态.攻击速度 = 1f;
    }

    public void Dispose()
    {
        if (!允许错误) Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("Error"));
    }

    /// <summary>A GameObject in the scene.</summary>
    protected static GameObject 物体(string 名, Vector3 位置 = default, string 标签 = "Untagged", Transform 父 = null)
    {
        GameObject go = new GameObject(名);
        go.tag = 标签;
        if (父 != null) go.transform.SetParent(父);
        go.transform.position = 位置;
        return go;
    }

    /// <summary>Adds a component and sets its fields as the inspector would: 加&lt;T&gt;(go, "字段", 值, ...).</summary>
    protected static T 加<T>(GameObject go, params object[] 字段值) where T : Component
    {
        T c = go.AddComponent<T>();
        for (int i = 0; i < 字段值.Length; i += 2) EngineHost.Serialize(c, (string)字段值[i], 字段值[i + 1]);
        return c;
    }

    /// <summary>The Player (玩家状态, collider, kinematic Rigidbody) and 游戏设置, awake and started.</summary>
    protected static GameObject 玩家(Vector3 位置 = default)
    {
        加<游戏设置>(物体("游戏设置"));
        GameObject p = 物体("Player", 位置, "Player");
        加<Collider>(p);
        加<Rigidbody>(p, "isKinematic", true);
        加<玩家状态>(p);
        EngineHost.Step();
        return p;
    }

    /// <summary>The damage a player's (or an enemy's) weapon hands on.</summary>
    protected static 伤害参数类 伤害(int 值, 阵营 阵营 = 阵营.Player, Transform 发射器 = null) =>
        new 伤害参数类(值, 伤害参数类型.物理伤害, 发射器, 发射器, null, 阵营);

    /// <summary>An enemy with 敌人属性 and a collider, tagged 敌人.</summary>
    protected static 敌人属性 敌人(Vector3 位置, int 生命 = 100)
    {
        GameObject e = 物体("敌人", 位置, "敌人");
        加<Collider>(e);
        加<Rigidbody>(e, "isKinematic", true);
        return 加<敌人属性>(e, "生命", 生命);
    }

    protected static void 帧(float 秒) => EngineHost.Run(秒);

    protected static Vector3 V(float x, float y) => new Vector3(x, y, 0);
}
