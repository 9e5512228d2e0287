/*
 * Tests of skill components on the skill bar. 准备 builds a bar with two hidden buttons, a player
 * with a weapon slot, a bullet prefab and an energy level. 技能 attaches one skill, gives it 图 and
 * steps one frame so the skill binds a button. 按 checks that button's state, presses it and
 * compares the energy spent. Each test then advances time with 帧 and checks effects, friendly
 * bullets, movement or player state.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class 技能测试 : 场景
{
    /// <summary>
    /// In these tests, skills placed under the player body show on 机型键 and skills placed under 槽
    /// show on 其他键.
    /// </summary>
    技能按钮 机型键, 其他键;
    Sprite 图 = new Sprite("图");
    Transform 玩家体, 槽;
    GameObject 弹;

    // The skill bar (both buttons hidden), the Player with a player 武器槽, a bullet prefab, energy
    void 准备(int 能量 = 1000)
    {
        var 栏 = 物体("技能列表");
        // Each button starts inactive with an Image, so the checks in 按 prove that binding a skill
        // turned it on and set its sprite.
        技能按钮 键(string 名) { var b = 物体(名, 父: 栏.transform); 加<Image>(b); b.SetActive(false); return 加<技能按钮>(b); }
        机型键 = 键("机型"); 其他键 = 键("其他");
        // The two button transforms become the bar's 技能按键 array; they are the only buttons a skill
        // can bind here.
        加<技能列表>(栏, "技能按键", new[] { 机型键.transform, 其他键.transform });
        玩家体 = 玩家().transform;
        槽 = 加<武器槽>(物体("槽", 父: 玩家体)).transform;
        弹 = 物体("弹"); 加<子弹属性>(弹); EngineHost.Prefab(弹);
        // Maximum energy is set first, so the 能量 argument can start the player short, as 499 or 50
        // do below.
        玩家状态.最大能量 = 1000; 玩家状态.能量 = 能量;
    }

    // The skill on a new object under 父, started so it binds its button
    T 技能<T>(Transform 父, params object[] 字段) where T : 技能基础
    {
        // 字段 holds name and value pairs for the new component's fields, as in "技能特效", 特效.
        var s = 加<T>(物体(typeof(T).Name, 父: 父), 字段);
        EngineHost.Serialize(s, "技能图片", 图);
        // Without this step the skill has not started, its button stays hidden and 按 fails its
        // first check.
        EngineHost.Step();
        return s;
    }

    static GameObject 隐藏(string 名 = "特效") { var g = 物体(名); g.SetActive(false); return g; }
    /// <summary>
    /// Launchers start with 启用 false and share the test bullet, so bullets counted later come only
    /// from the skill firing them.
    /// </summary>
    Transform 发射器() => 加<炮台基础>(物体("发射器", 父: 玩家体), "启用", false, "子弹", 弹.transform).transform;
    static int 子弹数 => GameObject.FindGameObjectsWithTag("友方子弹").Length;

    // Checks the button shows the skill in 模式, presses it and checks 消耗 was paid
    void 按(技能按钮 键, string 模式, int 消耗)
    {
        Assert.True(键.gameObject.activeSelf);
        Assert.Same(图, 键.GetComponent<Image>().sprite);
        // 当前模式 is private, so it is read by reflection and compared through its name, such as "持续"
        // or "充能".
        Assert.Equal(模式, typeof(技能按钮).GetField("当前模式", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(键).ToString());
        Assert.True(付费(键) == 消耗);
    }

    /// <summary>
    /// Returns the energy taken by one press; 0 means the press was refused or only switched a
    /// running skill off.
    /// </summary>
    static int 付费(技能按钮 键) { int e = 玩家状态.能量; 键.按下(); return e - 玩家状态.能量; }

    [Fact]
    public void 工作14_战机冲刺开关()
    {
        准备();
        var 特效 = 隐藏();
        技能<机型_战机>(玩家体, "技能特效", 特效);
        // Taken before the press so the test can see the skill add one to 是否旋转 and later restore
        // the exact earlier value.
        int 旋转 = 操作.是否旋转;
        按(机型键, "持续", 20);
        帧(1);
        Assert.True(特效.activeSelf);
        Assert.Equal(旋转 + 1, 操作.是否旋转);
        Assert.True(玩家体.position.y > 玩家状态.移动速度 + 5);
        Assert.Equal(0, 付费(机型键)); // off again, nothing paid
        Assert.False(特效.activeSelf);
        Assert.Equal(旋转, 操作.是否旋转);
    }

    [Fact]
    public void 工作15_战车持续治疗()
    {
        准备();
        var 特效 = 隐藏();
        技能<机型_战车>(玩家体, "技能特效", 特效);
        玩家状态.生命 = 1;
        按(机型键, "冷却", 500);
        帧(5);
        Assert.True(特效.activeSelf);
        int 半程 = 玩家状态.生命;
        帧(6);
        Assert.False(特效.activeSelf);
        // Healing comes in 20-point steps up to half the maximum; if 最大生命 were 100, 50 / 20
        // truncates to 2, so health ends at 1 + 40 = 41.
        Assert.Equal(1 + 20 * (int)(玩家状态.最大生命 * 0.5f / 20), (int)玩家状态.生命);
        // The reading after 5 s must lie strictly between the start and the end, so the heal is
        // spread over time, not applied at once.
        Assert.InRange(半程, 2, 玩家状态.生命 - 1);
    }

    [Fact]
    public void 工作16_猎手导弹齐射()
    {
        准备();
        // Two launchers each fire once within 0.2 s and again before 1.2 s, giving 2 and then 4
        // friendly bullets.
        技能<机型_猎手>(玩家体, "导弹发射器", new[] { 发射器(), 发射器() });
        按(机型键, "充能", 80);
        帧(0.2f);
        Assert.Equal(2, 子弹数);
        帧(1);
        Assert.Equal(4, 子弹数);
    }

    [Fact]
    public void 工作17_坦克火炮()
    {
        准备();
        var 动画 = 加<Animator>(物体("动画"));
        技能<机型_坦克>(玩家体, "anim", 动画, "火炮发射器", 发射器());
        按(机型键, "充能", 100);
        Assert.True(动画.GetBool("攻击_火炮"));
        Assert.Equal(1, 子弹数);
        帧(1.1f);
        Assert.False(动画.GetBool("攻击_火炮"));
    }

    [Fact]
    public void 工作18_战机1闪现推力()
    {
        准备();
        var 阶段 = 隐藏("闪现").transform;
        技能<机型_战机1>(玩家体, "闪现阶段一", 阶段, "闪现阶段二", 阶段);
        var rb = 玩家体.GetComponent<Rigidbody>();
        rb.velocity = Vector3.up;
        按(机型键, "充能", 100);
        // The start velocity of 1 upward is replaced rather than added to: y becomes 16 plus half
        // the move speed.
        Assert.Equal(16 + 玩家状态.移动速度 * 0.5f, rb.velocity.y, 3);
        Assert.NotNull(GameObject.Find("闪现(Clone)"));
    }

    [Fact]
    public void 工作19_激光开关()
    {
        准备();
        var 效果 = 隐藏("效果");
        加<Collider>(效果).enabled = false;
        var 动画 = 加<Animator>(物体("动画"));
        var 线 = 加<LineRenderer>(物体("线"));
        // Two line renderers are given; only the one in 线渲染2 has its end point checked, 14 units
        // straight up.
        var 激光 = 技能<技能_激光>(槽, "技能效果", 效果, "线渲染", 加<LineRenderer>(物体("线")), "线渲染2", 线, "anim", 动画);
        按(其他键, "持续", 10);
        帧(0.1f);
        Assert.True(效果.activeSelf && 效果.GetComponent<Collider>().enabled && 动画.GetBool("激活"));
        Assert.Equal(new Vector3(0, 14, 0), 线.GetPosition(1));
        Assert.Equal(0, 付费(其他键));
        Assert.False(效果.activeSelf || 动画.GetBool("激活"));
        Object.Destroy(激光); // a removed weapon hides the shared button
        帧(0.1f);
        Assert.False(其他键.gameObject.activeSelf);
    }

    [Fact]
    public void 工作20_维修站范围增益()
    {
        准备();
        var 站 = 物体("维修站", 父: 槽);
        var 范围 = 加<Collider>(站, "radius", 3f);
        范围.enabled = false;
        var buff = 物体("修"); EngineHost.Prefab(buff);
        GameObject 友(float x, string 标签 = "友方") { var g = 物体("友", new Vector3(x, 0, 0), 标签); 加<Collider>(g); return g; }
        var (近, 远, 敌) = (友(2), 友(10), 友(-2, "敌人"));
        加<技能_维修站>(站, "buff", buff.transform, "技能特效", 物体("光"), "检测范围", 范围, "tag", new[] { 寻敌标签.友方 }, "技能图片", 图);
        EngineHost.Step();
        // The cost of 1000 uses all the default energy from 准备.
        按(其他键, "冷却", 1000);
        帧(0.3f);
        Assert.NotNull(近.transform.Find("修(Clone)"));
        // ?? yields the first non-null result, so this passes only if neither the far friend nor
        // the enemy got the buff.
        Assert.Null(远.transform.Find("修(Clone)") ?? 敌.transform.Find("修(Clone)"));
        Assert.False(范围.enabled);
        Assert.NotNull(站.transform.Find("光(Clone)"));
    }

    [Fact]
    public void 工作21_召唤无人机()
    {
        准备();
        var 机 = 物体("无人机"); 加<子弹属性>(机, "_物体类型", 子弹属性.物体类型.生物); EngineHost.Prefab(机);
        var s = 技能<技能_召唤无人机>(槽, "召唤目标", new[] { 机.transform, 机.transform }, "阵营", 阵营.Player);
        s.transform.position = new Vector3(0, 2, 0);
        按(其他键, "充能", 1000);
        EngineHost.Step();
        var 召唤物 = GameObject.FindGameObjectsWithTag("友方");
        Assert.Equal(2, 召唤物.Length);
        Assert.All(召唤物, g => Assert.Equal(s.transform.position, g.transform.position));
    }

    [Fact]
    public void 工作22_导弹发射器连射()
    {
        准备();
        var 炮 = 加<炮台基础>(物体("导弹", 父: 槽), "子弹", 弹.transform);
        加<技能_导弹发射器>(炮.gameObject, "子弹", 弹.transform, "技能图片", 图);
        EngineHost.Step();
        按(其他键, "冷却", 100);
        EngineHost.Step();
        // The press turns the launcher off, and it is back on after about 10 s.
        Assert.False(炮.启用);
        帧(10.1f);
        Assert.True(炮.启用);
        Assert.Equal(1, 子弹数);
    }

    [Fact]
    public void 技能按钮_能量不足拒绝与冷却()
    {
        // 499 is one short of the 500 cost, so the first press must take nothing and show nothing.
        准备(499);
        var 特效 = 隐藏();
        技能<机型_战车>(玩家体, "技能特效", 特效);
        Assert.Equal(0, 付费(机型键));
        Assert.False(特效.activeSelf);
        玩家状态.能量 = 1000;
        Assert.Equal(500, 付费(机型键));
        帧(11);
        Assert.Equal(0, 付费(机型键)); // cooldown 20 s
        Assert.False(特效.activeSelf);
        帧(10);
        // 21 s after the paid press, past the 20 s cooldown, the skill can be paid for again.
        Assert.Equal(500, 付费(机型键));
        Assert.True(特效.activeSelf);
    }

    [Fact]
    public void 技能按钮_充能随时间恢复()
    {
        准备();
        var 阶段 = 隐藏("闪现").transform;
        技能<机型_战机1>(玩家体, "闪现阶段一", 阶段, "闪现阶段二", 阶段, "技能消耗", 10);
        // Pays once, then waits 等 seconds, and returns what was paid.
        int 用(float 等) { int e = 付费(机型键); 帧(等); return e; }
        // 3 charges 0.5 s apart, then none until one comes back 13 s after the first use
        Assert.Equal(new[] { 10, 10, 10, 0 }, new[] { 用(0.6f), 用(0.6f), 用(0.6f), 用(12) });
        // After the charge has returned, one press works and an immediate second one is refused.
        Assert.Equal(new[] { 10, 0 }, new[] { 用(0.6f), 用(0) });
    }

    [Fact]
    public void 技能按钮_持续消耗能量耗尽关闭()
    {
        准备(50);
        var 特效 = 隐藏();
        技能<机型_战机>(玩家体, "技能特效", 特效);
        int 旋转 = 操作.是否旋转;
        // With 50 energy the toggled skill runs for a while, then switches itself off and undoes
        // the rotation change.
        机型键.按下();
        帧(1.1f);
        Assert.True(特效.activeSelf);
        帧(5);
        Assert.False(特效.activeSelf);
        Assert.Equal(旋转, 操作.是否旋转);
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(true, true)]
    [InlineData(false, false)]
    [InlineData(false, true)]
    public void 武器技能_不在玩家武器槽则移除(bool 召唤, bool 僚机槽)
    {
        // In all four cases the weapon's parent is not a player weapon slot, either no slot or a
        // 僚机 slot, so the skill removes itself and its button stays hidden.
        准备();
        var 父 = 物体("父", 父: 玩家体);
        if (僚机槽) 加<武器槽>(父, "类型", 武器槽.武器槽类型.僚机);
        var go = 物体("武器", 父: 父.transform);
        if (召唤) 加<技能_召唤无人机>(go); else 加<技能_导弹发射器>(go);
        帧(0.1f);
        Assert.Null(go.GetComponent<技能基础>());
        Assert.False(其他键.gameObject.activeSelf);
    }
}
