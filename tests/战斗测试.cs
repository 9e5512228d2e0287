/*
 * Combat tests built on the 場景 base. Each test makes a player, enemies and weapon objects with the
 * base's builders, sets their fields as the inspector would, then advances simulated time with 帧
 * or single EngineHost.Step calls. It then checks health, velocities, tags, parenting and fired
 * events. Bullets come from 射, which assembles a prefab with 前/中/后 stage children, clones it,
 * keeps the clone's stages in shared fields and sends it its damage; tests read those fields even
 * after the bullet itself is gone. 記録 counts hit messages and records stage messages in arrival
 * order.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class 战斗测试 : 场景
{
    /// <summary>
    /// These hold the stages of the last bullet made by 射; each call overwrites them, and tests
    /// compare them with null to see whether a stage has been destroyed.
    /// </summary>
    Transform 前, 中, 后;

    // a bullet prefab with stages 前/中/后 (爆: 后 is a blast), fired at the origin and handed its damage
    T 射<T>(伤害参数类 d, bool 爆 = false, params object[] 字段) where T : 子弹属性
    {
        var go = 物体("弹");
        foreach (var n in new[] { "前", "中", "后" }) 物体(n, default, "Untagged", go.transform);
        // Only with 爆 does the 后 stage carry its own collider and 爆炸伤害; 工作25 and 工作29 fire this
        // way.
        if (爆) { 加<Collider>(go.transform.Find("后").gameObject); 加<爆炸伤害>(go.transform.Find("后").gameObject); }
        加<Collider>(go);
        加<T>(go, 字段);
        // The template is made a prefab, and so taken out of the scene, before cloning, so only
        // the clone takes part in the frames that follow.
        var b = Object.Instantiate(EngineHost.Prefab(go), default, Quaternion.identity).transform;
        (前, 中, 后) = (b.Find("前"), b.Find("中"), b.Find("后"));
        // Damage arrives as a message after the clone exists, the way a weapon hands it on; 工作24
        // shows that a bullet never handed damage judges nothing attackable.
        b.SendMessage("设置子弹伤害", d);
        return b.GetComponent<T>();
    }

    // answers the stage messages and the hit message
    public class 记录 : MonoBehaviour
    {
        public string 顺序 = "";
        public int 伤;
        /// <summary>
        /// This counts 生命变化 messages, the hit reaction that 规则_阵营与标签 adds to its event count.
        /// </summary>
        void 生命变化(伤害参数类 d) => 伤++;
        /// <summary>
        /// Stage messages append in arrival order, so 顺序 reads "前后" when 中 was skipped.
        /// </summary>
        void 阶段_前() => 顺序 += "前";
        void 阶段_中() => 顺序 += "中";
        void 阶段_后() => 顺序 += "后";
    }

    [Fact]
    public void 工作5_敌人生命与属性()
    {
        玩家(); 玩家状态.困难等级 = 3;
        var e = 敌人(V(5, 0));
        EngineHost.Serialize(e, "材料数", 7);
        var 特效 = 物体("死亡特效", V(5, 0), "Untagged", e.transform); 特效.SetActive(false);
        int 死 = 0; 触发事件.事件监听 += x => { if (x is 事件_敌人死亡类) 死++; };
        EngineHost.Step();
        // Difficulty level 3 is expected to raise the enemy's 100 to 130 once it has started.
        Assert.Equal(130, e.生命);
        // The slow halves 移速 from 1.3 to 0.65 and is expected to have worn off within 2.5 s.
        e.减速(0.5f); 帧(1.5f);
        Assert.Equal(0.65f, e.移速, 3);
        帧(1); Assert.Equal(1.3f, e.移速, 3);
        玩家状态.攻击力加成 = 2;
        // With 攻击力加成 2, a hit of 30 costs 60 (130 to 70), and the damage text shows the scaled 60.
        e.SendMessage("生命变化", 伤害(30));
        Assert.Equal(70, e.生命);
        Assert.Equal("60", Object.FindObjectOfType<Text>().text);
        int 材料 = 玩家状态.材料;
        // The next 50 becomes 100, more than the 70 left. Death is expected to be settled on the
        // following Step: one 事件_敌人死亡类, the death effect detached and shown, and 14 material from
        // a 材料数 of 7.
        e.SendMessage("生命变化", 伤害(50));
        EngineHost.Step();
        Assert.True(e == null && 死 == 1 && 特效 != null && 特效.activeSelf && 特效.transform.parent == null);
        Assert.Equal(材料 + 14, (int)玩家状态.材料);
    }

    [Fact]
    public void 工作6_持续伤害()
    {
        玩家();
        var e = 敌人(V(5, 0)); EngineHost.Step();
        // The target is set on the damage itself, and the poison object is expected to attach to
        // it.
        var d = 伤害(10); d.目标 = e.transform;
        var 毒 = 加<持续伤害>(物体("毒"));
        毒.伤害(d, 3, 1);
        Assert.Equal(100, e.生命);
        Assert.Equal(e.transform, 毒.transform.parent);
        // After 4.5 s the test expects 30 taken in all, none at the moment of the call, and the
        // poison object destroyed.
        帧(4.5f);
        Assert.Equal(70, e.生命);
        Assert.True(毒 == null);
    }

    [Theory]
    [InlineData(false, 0, 2)]
    [InlineData(false, 1, 1)]
    [InlineData(false, 2, 3)]
    [InlineData(true, 0, 2)]
    [InlineData(true, 1, 1)]
    [InlineData(true, 2, 3)]
    public void 工作11_近战各触发方式(bool 非子弹, int 方式, int 次数)
    {
        玩家(V(0, -10));
        var e = 敌人(V(0.8f, 0));
        var buff = EngineHost.Prefab(物体("buff"));
        var go = 物体("刀"); 加<Collider>(go);
        object[] 字段 = { "方式", 方式, "触发器动态开关频率", 0.4f, "伤害", 10, "推力", 2f };
        // Only 近战伤害 gets the Buff附加 prefab, appended with a collection spread; each of its hits is
        // expected to leave one buff child on the enemy, and 近战伤害_非子弹 none.
        if (非子弹) 加<近战伤害_非子弹>(go, 字段);
        else 加<近战伤害>(go, [.. 字段, "Buff附加", buff.transform]);
        // The enemy spends 0.5 s in range, one Step out of range, then 0.6 s back in. 方式 0, 1 and
        // 2 are expected to land 2, 1 and 3 hits of 10 from a starting 110.
        帧(0.5f); e.transform.position = V(5, 0); EngineHost.Step(); e.transform.position = V(0.8f, 0); 帧(0.6f);
        Assert.Equal(110 - 10 * 次数, e.生命);
        Assert.True(e.GetComponent<Rigidbody>().velocity.x > 0);
        Assert.Equal(非子弹 ? 0 : 次数, e.transform.childCount);
    }

    [Fact]
    public void 工作12_子弹飞行与推力发射()
    {
        var a = 物体("弹"); a.transform.eulerAngles = new Vector3(0, 0, 90);
        // 子弹飞行 has no parameterless constructor: 最大速度 comes from the prefab
        加<子弹飞行>(a, "速度", 10f, "加速度", 10f, "最大速度", 30f);
        var b = 物体("壳"); 加<Rigidbody>(b); 加<子弹飞行_推力>(b, "推力范围", new Vector2(3, 3), "延迟", 0.5f);
        // The 0.5 s 延迟 still holds the shell in place at 0.4 s.
        帧(0.4f);
        Assert.Equal(Vector3.zero, b.transform.position);
        帧(0.6f);
        // Turned 90° about z, the bullet flies along −x. With speed 10 and acceleration 10 for the
        // 1 s run so far, it covers 10 + 0.5 × 10 × 1² = 15, below the 30 cap.
        Assert.InRange(-a.transform.position.x, 14.5f, 15.5f);
        // 推力范围 (3, 3) gives an upward velocity of exactly 3, and the 0.5 s left after the delay
        // moves the shell 3 × 0.5 = 1.5.
        Assert.Equal(V(0, 3), b.GetComponent<Rigidbody>().velocity);
        Assert.InRange(b.transform.position.y, 1.4f, 1.6f);
        // homing from 350° toward a point at 10°: the short way round, and the speed builds up
        var h = 物体("追").transform; h.eulerAngles = new Vector3(0, 0, 350);
        var 追 = new 子弹飞行(h);
        for (int i = 0; i < 3; i++) 追.移动_旋转插值_平移加速插值(V(-17.6f, 100), 0.5f, 30, 0.5f, 0.1f);
        Assert.InRange(h.eulerAngles.z, 5, 10);
        Assert.InRange(h.position.magnitude, 1.05f, 1.08f); // (15 + 22.5 + 26.25) / 60
    }

    [Fact]
    public void 工作24_敌弹命中玩家并推开()
    {
        var p = 玩家(V(0, 2));
        int 生命 = 玩家状态.生命;
        var b = 射<子弹_普通>(伤害(10, 阵营.敌人), false, "推力", 2f);
        Assert.Equal("敌人子弹", b.tag);
        帧(0.5f);
        Assert.Equal(21, 生命 - 玩家状态.生命);
        // 推力 2 pushes the player away from the bullet at the origin, straight up, to a velocity of
        // (0, 2).
        Assert.Equal(V(0, 2), p.GetComponent<Rigidbody>().velocity);
        var u = 加<子弹属性>(物体("友军"));
        // A bullet never handed damage judges even the player not attackable.
        Assert.False(u.判断攻击(p.transform, 0f));
        u._物体类型 = 子弹属性.物体类型.生物;
        // With 物体类型 生物, the Player-side tag becomes 友方 rather than the 友方子弹 that 工作41 shows for a
        // plain relay.
        u.设置子弹伤害(伤害(1));
        Assert.Equal("友方", u.tag);
    }

    [Fact]
    public void 工作25_导弹()
    {
        var p = 玩家(V(0, -10));
        var e = 敌人(V(0, 3));
        var b = 射<子弹_导弹>(伤害(10, 阵营.Player, p.transform), true, "飞行速度", 5f, "飞行最高速度", 10f);
        帧(1);
        // The 前 stage is expected to end up parented to the emitter, the player.
        Assert.Equal(p.transform, 前.parent);
        // Within 1 s the missile is gone, and its 后 blast stage is detached, active and set to
        // destroy itself, which it has done by the next second.
        Assert.True(b == null && 后.gameObject.activeSelf && 后.parent == null && 后.GetComponent<自动销毁>());
        Assert.Equal(90, e.生命);
        帧(1);
        Assert.True(后 == null);
    }

    [Fact]
    public void 工作26_普通子弹()
    {
        var p = 玩家(V(0, -10));
        var e = 敌人(V(0, 3));
        var b = 射<子弹_普通>(伤害(10, 阵营.Player, p.transform));
        帧(0.5f);
        Assert.Equal(100, e.生命);
        Assert.Equal(p.transform, 前.parent);
        // The bullet's sphere and the enemy's, both radius 0.5, touch when their centres are 1
        // apart, so with the enemy at y = 3 the 后 stage is left near y = 2.
        Assert.True(b == null && 后.gameObject.activeSelf && 后.parent == null && 后.GetComponent<自动销毁>());
        Assert.InRange(后.position.y, 1.9f, 2.3f);
    }

    [Fact]
    public void 工作27_黑洞()
    {
        var p = 玩家(V(0, -10));
        var e = 敌人(V(0, 3));
        var b = 射<子弹_黑洞>(伤害(10, 阵营.Player, p.transform), false, "触发后销毁时间", 1f);
        帧(0.5f);
        float y = b.transform.position.y;
        // After the hit the 后 stage is active and 前 detached; the hole then keeps its y 0.3 s
        // later and is destroyed within 触发后销毁时间 of 1 s.
        Assert.True(后.gameObject.activeSelf && 前.parent == null);
        Assert.Equal(110, e.生命);
        帧(0.3f);
        Assert.Equal(y, b.transform.position.y);
        帧(0.5f);
        Assert.True(b == null);
    }

    [Fact]
    public void 工作28_地雷()
    {
        var p = 玩家();
        var e = 敌人(V(5, 3));
        var sr = 加<SpriteRenderer>(物体("灯"));
        var b = 射<子弹_地雷>(伤害(10, 阵营.Player, p.transform), false, "需要修改颜色的渲染器", new[] { sr }, "飞行距离", 3f);
        帧(0.5f);
        Assert.Equal(1f, sr.color.g);
        // Launched with 飞行距离 3, the mine settles within 0.1 of (0, 3) with 后 still hidden, and its
        // listed renderer has a green channel of 1.
        Assert.True(Vector3.Distance(b.transform.position, V(0, 3)) <= 0.1f && !后.gameObject.activeSelf);
        // Moving the enemy to about 0.71 from the mine is expected to set it off within 0.2 s.
        e.transform.position = V(0.5f, 3.5f);
        帧(0.2f);
        Assert.True(b == null && 后.gameObject.activeSelf && 后.parent == null);
        Assert.Equal(110, e.生命);
    }

    [Fact]
    public void 工作29_电流束()
    {
        var p = 玩家();
        var e = 敌人(V(4, 0)); EngineHost.Step();
        var d = 伤害(10, 阵营.Player, p.transform); d.目标 = e.transform;
        var b = 射<子弹_电流束>(d, true);
        // The beam stretches along y to the target's distance of 4 and turns to 270°, which points
        // its local up (0, 1) at (1, 0), toward the enemy at (4, 0).
        Assert.Equal(new Vector3(1, 4, 1), b.transform.localScale);
        Assert.Equal(270f, b.transform.eulerAngles.z, 1);
        帧(0.1f);
        Assert.True(后.gameObject.activeSelf && 后.position == e.transform.position);
        Assert.Equal(100, e.生命);
        帧(0.3f);
        Assert.True(b == null);
    }

    [Fact]
    public void 工作30_追踪导弹()
    {
        var p = 玩家();
        var e = 敌人(V(4, 2)); EngineHost.Step();
        var b = 射<子弹_追踪导弹>(伤害(10, 阵营.Player, p.transform));
        帧(3);
        Assert.True(b == null && 后.gameObject.activeSelf && 后.parent == null);
        // Within 3 s the missile is gone, and its blast stage lies within 1.1 of the enemy it
        // homed on.
        Assert.True(Vector3.Distance(后.position, e.transform.position) < 1.1f);
    }

    [Fact]
    public void 规则_敌方追踪导弹只寻玩家()
    {
        玩家(V(-4, 2)); 敌人(V(3, 1));
        射<子弹_追踪导弹>(伤害(10, 阵营.敌人, 物体("炮").transform));
        帧(3);
        // The enemy at (3, 1) is nearer the origin (about 3.16) than the player (about 4.47), yet
        // the enemy-side missile is expected to end near the player.
        Assert.True(Vector3.Distance(后.position, V(-4, 2)) < 1.1f);
    }

    [Fact]
    public void 工作31_追踪火箭()
    {
        var p = 玩家();
        var e = 敌人(V(3, 3)); 敌人(V(-9, -8)); EngineHost.Step();
        var b = 射<子弹_追踪火箭>(伤害(10, 阵营.Player, p.transform), false, "寻敌标签", new[] { 寻敌标签.敌人 });
        帧(4);
        // With 寻敌标签 敌人 and two enemies, the rocket is gone within 4 s, and the one at (3, 3) has
        // dropped from 110 to 100.
        Assert.True(b == null);
        Assert.Equal(100, e.生命);
    }

    [Fact]
    public void 工作32_光弹等级提升()
    {
        var p = 玩家(V(0, -10));
        var e = 敌人(V(0, 4)); EngineHost.Step();
        玩家状态.困难等级 = 10;
        var b = 射<子弹_光弹_等级提升>(伤害(10, 阵营.Player, p.transform));
        帧(0.1f);
        Assert.InRange(b.transform.position.y, 1.9f, 2.1f);
        帧(0.3f);
        Assert.Equal(100, e.生命);
        // After the hit the collider is off, the 后 stage active and 前 detached; 2 s later both the
        // bullet and 前 are destroyed.
        Assert.True(后.gameObject.activeSelf && !b.GetComponent<Collider>().enabled && 前.parent == null);
        帧(2);
        Assert.True(b == null && 前 == null);
    }

    [Fact]
    public void 工作33_子弹基础前中后()
    {
        var p = 玩家(V(2, 0)); p.transform.eulerAngles = new Vector3(0, 0, 90);
        var b = 射<子弹基础_前中后>(伤害(10, 阵营.Player, p.transform), false, "前段延迟", 0.5f, "生命周期范围", new Vector2(1, 1), "跟随发射器角度", true);
        EngineHost.Step();
        // During 前段延迟 the 前 stage rides on the emitter, while 中 and 后 stay hidden.
        Assert.True(前.parent == p.transform && !中.gameObject.activeSelf && !后.gameObject.activeSelf);
        帧(0.6f);
        // After the delay, 中 shows; with 跟随发射器角度 the bullet takes the emitter's 90°, and it sits
        // at the emitter's position.
        Assert.True(b.transform.position == V(2, 0) && 中.gameObject.activeSelf);
        Assert.Equal(90f, b.transform.eulerAngles.z, 1);
        帧(0.5f);
        // A 生命周期范围 of (1, 1) ends the bullet by 1.1 s, with 后 detached and set to destroy itself.
        Assert.True(b == null && 后.gameObject.activeSelf && 后.parent == null && 后.GetComponent<自动销毁>());
    }

    [Theory]
    [InlineData(0, 0, 1)]
    [InlineData(1, 1, 2)]
    public void 工作34_碰撞后生成(int 方式, int 位置, int 个数)
    {
        玩家(V(0, -10));
        var 火花 = EngineHost.Prefab(物体("火花", default, "火花"));
        var go = 物体("弹", V(1, 1)); 加<Collider>(go);
        加<碰撞判定后>(go, "生成方式", 方式, "生成位置", 位置, "物体", 火花.transform).设置子弹伤害(伤害(10));
        敌人(V(1.5f, 1)); 敌人(V(1, 1.5f));
        帧(0.2f);
        var 生成 = GameObject.FindGameObjectsWithTag("火花");
        Assert.Equal(个数, 生成.Length);
        // 方式 0 with 位置 0 spawns one spark at the bullet's own (1, 1); 方式 1 with 位置 1 spawns two,
        // none of them at the bullet.
        Assert.All(生成, g => Assert.Equal(位置 == 0, g.transform.position == V(1, 1)));
    }

    [Fact]
    public void 工作41_伤害参数传递()
    {
        var t = 加<子弹属性>(物体("子"));
        var go = 物体("传");
        加<子弹伤害参数传递>(go, "传递目标", t.transform, "伤害倍数", 1.5f, "伤害增加", 2);
        var d = 伤害(7);
        go.SendMessage("设置子弹伤害", d);
        // 7 × 1.5 + 2 = 12.5, and the target is expected to hold 12; the sent object keeps 7, so
        // the target gets its own copy.
        Assert.Equal(12, t.伤害参数.伤害);
        Assert.Equal(7, d.伤害);
        // Both the relay and its target take the side's tag, and enemy damage retags the relay
        // 敌人子弹.
        Assert.True(go.tag == "友方子弹" && t.tag == "友方子弹");
        go.SendMessage("设置子弹伤害", 伤害(7, 阵营.敌人));
        Assert.Equal("敌人子弹", go.tag);
    }

    [Fact]
    public void 爆炸伤害_短时检测并推开()
    {
        var p = 玩家(); int 生命 = 玩家状态.生命;
        var e = 敌人(V(0.8f, 0)); var e2 = 敌人(V(5, 0));
        var go = 物体("爆炸"); 加<Collider>(go); 加<爆炸伤害>(go);
        go.SendMessage("设置子弹伤害", 伤害(10, 阵营.Player, p.transform));
        帧(0.4f);
        Assert.Equal(100, e.生命);
        // The enemy at 0.8 is hit (110 to 100) and pushed away from the blast along +x to (5, 0);
        // the player at the centre is spared.
        Assert.Equal(V(5, 0), e.GetComponent<Rigidbody>().velocity);
        Assert.Equal(生命, (int)玩家状态.生命);
        // An enemy that enters after 0.4 s is not hit, so detection lasts only briefly, and the
        // blast object is gone by 1.1 s.
        e2.transform.position = V(-0.8f, 0); 帧(0.7f);
        Assert.Equal(110, e2.生命);
        Assert.True(go == null);
    }

    [Theory]
    [InlineData(阵营.Player, "敌人", true, true)]
    [InlineData(阵营.Player, "敌人护盾", false, true)]
    [InlineData(阵营.Player, "建筑", true, true)]
    [InlineData(阵营.Player, "友方", false, false)]
    [InlineData(阵营.Player, "Player", false, false)]
    [InlineData(阵营.敌人, "Player", true, true)]
    [InlineData(阵营.敌人, "友方", true, true)]
    [InlineData(阵营.敌人, "友方护盾", false, true)]
    [InlineData(阵营.敌人, "敌人", false, false)]
    public void 规则_阵营与标签(阵营 阵营, string 标签, bool 可选, bool 可打)
    {
        var p = 玩家();
        var t = 标签 == "Player" ? p : 物体("t", V(1, 0), 标签);
        var 计 = 加<记录>(t);
        int 次 = 0; 触发事件.事件监听 += x => { if (x is 事件_受伤类) 次++; };
        var b = 加<子弹属性>(物体("b"));
        b.设置子弹伤害(伤害(10, 阵营));
        // 可选 asks whether the target can be picked (shields can be struck but not picked); the 0f
        // overload asks whether it can be struck, and neither call deals damage.
        Assert.Equal(可选, b.判断攻击(t.transform) != null);
        Assert.Equal(0, 次 + 计.伤);
        Assert.Equal(可打, b.判断攻击(t.transform, 0f));
        new 攻击方式_近战(b.伤害参数, 0).攻击(t.transform);
        // A melee strike on a hittable target is counted twice: one 事件_受伤类 event and one 生命变化
        // message to 記録.
        Assert.Equal(可打 ? 2 : 0, 次 + 计.伤);
    }

    [Theory]
    [InlineData(false, false, "前中后")]
    [InlineData(true, false, "前后")]
    [InlineData(true, true, "前中后")]
    public void 规则_阶段顺序与穿透(bool 碰到, bool 穿透, string 顺序)
    {
        var p = 玩家(V(0, -10));
        敌人(碰到 ? V(0, 0.5f) : V(0, 9));
        var b = 射<子弹基础_前中后>(伤害(10, 阵营.Player, p.transform), false, "前段延迟", 0.5f, "生命周期范围", new Vector2(1, 1), "是否穿透", 穿透);
        var 记 = b.gameObject.AddComponent<记录>();
        帧(1.2f);
        // A miss runs all three stages; a hit skips 中 unless the bullet pierces.
        Assert.Equal(顺序, 记.顺序);
    }

    [Fact]
    public void 规则_普通子弹穿透()
    {
        var p = 玩家(V(0, -10));
        var e1 = 敌人(V(0, 2)); var e2 = 敌人(V(0, 4));
        var b = 射<子弹_普通>(伤害(10, 阵营.Player, p.transform), false, "是否穿透", true, "飞行时间", 1f);
        帧(0.8f);
        // Each enemy is hit once (110 to 100) as the piercing bullet flies on past y = 5; with
        // 飞行时间 1, it and its 后 stage are gone by 1.3 s.
        Assert.True(e1.生命 == 100 && e2.生命 == 100 && b.transform.position.y > 5);
        帧(0.5f);
        Assert.True(b == null && 后 == null);
    }

    [Fact]
    public void 规则_近战重复命中保护()
    {
        玩家(V(0, -10));
        var e = 敌人(V(5, 0));
        var go = 物体("刀"); 加<Collider>(go); 加<近战伤害>(go, "伤害", 10);
        帧(0.05f);
        // hit, then a re-entry before the next 0.1 s 清除 is skipped
        for (int i = 0; i < 2; i++) { e.transform.position = V(0.5f, 0); EngineHost.Step(); e.transform.position = V(5, 0); EngineHost.Step(); }
        Assert.Equal(100, e.生命);
        帧(0.2f); e.transform.position = V(0.5f, 0); EngineHost.Step();
        // After 0.2 s the protection has cleared, so the next entry hits again (100 to 90).
        Assert.Equal(90, e.生命);
    }

    [Fact]
    public void 规则_死亡只结算一次()
    {
        玩家();
        var e = 敌人(V(5, 0), 10); EngineHost.Step();
        int 材料 = 玩家状态.材料, 死 = 0, 中 = 0;
        触发事件.事件监听 += x => { if (x is 事件_敌人死亡类) 死++; if (x is 事件_攻击判定成功类) 中++; };
        e.SendMessage("生命变化", 伤害(20)); e.SendMessage("生命变化", 伤害(20));
        // The expected −9 is a single hit of 20 taken from 11, and one 事件_敌人死亡类 and one 事件_攻击判定成功类
        // are counted; the second hit changes nothing.
        Assert.True(e.生命 == -9 && 死 == 1 && 中 == 1);
        Assert.Equal(材料 + 200, (int)玩家状态.材料);
    }
}
