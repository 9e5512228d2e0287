/*
 * Tests of game flow: driving in each control mode, opening menus, loading a scene, settings,
 * death and score upload, enemy-death counters, trigger zones and enemy spawning. Each test builds
 * its scene with the base helpers 物体, 加 and 玩家, then advances it one frame with 步 or over time
 * with 帧. Inputs are fed through Input.Hold and Input.Press. Results are read from object state,
 * PlayerPrefs, the scene requests listed in SceneManager.Requests and the rows that
 * BmobServer.Find returns.
 */
using System.Collections.Generic;
using System.Linq;
using cn.bmob.io;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class 流程测试 : 场景
{
    /// <summary>
    /// Counts calls to either method; tests hand it to components that call a function by name,
    /// such as "收到" or 进入触发区.
    /// </summary>
    public class 收信 : MonoBehaviour
    {
        public int 次数;
        void 进入触发区() => 次数++;
        void 收到() => 次数++;
    }

    static void 步() => EngineHost.Step();
    static Animator 界面(string 名) => 加<Animator>(物体(名));
    static bool 开(Animator a) => a.GetBool("是否打开");
    /// <summary>
    /// All rows stored under the score table's name, as 提交战绩 writes them.
    /// </summary>
    static List<Bmob数据表> 行() => BmobServer.Find<Bmob数据表>(Bmob数据表.TABLENAME);
    /// <summary>
    /// World positions of the group's children, in child order.
    /// </summary>
    static Vector3[] 位置(Transform 组) => Enumerable.Range(0, 组.childCount).Select(i => 组.GetChild(i).position).ToArray();

    /// <summary>
    /// An announcement row with fixed values and the given version, used both for the loader's
    /// version check and for a round trip through the server.
    /// </summary>
    static 公告数据 公告(string 版本) => new 公告数据
    {
        分数 = new BmobInt(9), playerName = "甲", 版本 = 版本, 游戏时间 = "60", 平台 = "PC", 载具 = 2,
        被动道具 = new() { { 3, 2 } }, 武器 = new() { 1011 }, 僚机武器 = new() { 1021 }
    };

    /// <summary>
    /// The static mode is set before 操作 is added so that the component reads it when the step
    /// starts it.
    /// </summary>
    static Transform 驾驶(操作模式 模式)
    {
        var p = 玩家().transform;
        操作.操作_模式 = 模式;
        加<操作>(物体("操作"), "显示帧数", 加<Text>(物体("帧数")));
        步();
        return p;
    }

    [Theory] // x, y in 移动速度; the heading
    [InlineData(操作模式.经典, KeyCode.D, 1f, 0.5f, 0f, -90f)]
    [InlineData(操作模式.猎手, KeyCode.A, 1f, -0.5f, 0f, 90f)]
    [InlineData(操作模式.战机, KeyCode.W, 1f, 0f, 0.450f, 0f)] // v/3 + throttle to 2v/3
    [InlineData(操作模式.战机1, KeyCode.W, 1f, 0f, 0.425f, 0f)]
    [InlineData(操作模式.战机1, KeyCode.D, 0.5f, 0f, 0f, -90f)] // 180°/s
    [InlineData(操作模式.坦克, KeyCode.W, 1f, 0f, 0.213f, 0f)]
    [InlineData(操作模式.坦克, KeyCode.A, 0.75f, 0f, 0f, 90f)] // 120°/s
    public void 工作1_各操作模式驾驶(操作模式 模式, KeyCode 键, float 秒, float x, float y, float 角)
    {
        var p = 驾驶(模式);
        float v = 玩家状态.移动速度;
        Input.Hold(键, true);
        帧(秒);
        // Tolerances scale with the speed; for 经典 holding D for 1 s, x must be 0.5 times the speed
        // within 2 % of the speed.
        Assert.Equal(x * v, p.position.x, 0.02f * v);
        Assert.Equal(y * v, p.position.y, 0.01f * v);
        // |dot| near 1 accepts both q and -q, which describe the same rotation.
        Assert.True(Mathf.Abs(Quaternion.Dot(p.rotation, Quaternion.Euler(0, 0, 角))) > 0.9999f);
    }

    [Fact]
    public void 工作1_界面打开时不动()
    {
        var p = 驾驶(操作模式.经典);
        Input.Hold(KeyCode.D, true);
        UI管理.打开UI界面(界面("菜单"));
        步(); // moves this frame, then stops
        var (位, 转) = (p.position, p.rotation);
        帧(1);
        // While a menu is open, time is stopped and the player neither moves nor turns.
        Assert.Equal((0f, 位, 转), (Time.timeScale, p.position, p.rotation));
        UI管理.关闭UI界面();
        帧(0.5f);
        // Closing the menu lets the player move on from where it stopped.
        Assert.True(p.position.x > 位.x);
    }

    [Fact]
    public void 工作2_界面与调试键()
    {
        // Debug mode is what makes the L and B keys work below.
        加<游戏设置>(物体("设置"), "调试模式", true);
        Animator 菜单 = 界面("菜单"), 商店 = 界面("商店"), 死亡 = 界面("死亡");
        var 作弊 = 物体("作弊", V(2000, 0)).transform;
        var ui = 加<UI管理>(物体("UI"), "作弊菜单", 作弊);
        玩家状态.困难等级 = 1;
        UI管理.是否打开UI = true; // from the last scene: Start clears it
        步();
        ui.打开or关闭UI界面(菜单);
        ui.打开or关闭UI界面(商店); // one at a time
        Assert.Equal((true, false), (开(菜单), 开(商店)));
        ui.打开or关闭UI界面(菜单);
        Assert.Equal((false, false), (开(菜单), UI管理.是否打开UI));
        ui.打开or关闭UI界面(商店);
        UI管理.打开死亡界面(死亡);
        Assert.Equal((false, true, true), (开(商店), 开(死亡), UI管理.是否打开UI));
        Input.Press(KeyCode.L); 步();
        // L moves the cheat menu in to 776; a second L sends it back out, and B raises the
        // difficulty from 1 to 2.
        Assert.Equal(V(776, 0), 作弊.localPosition);
        Input.Press(KeyCode.L); Input.Press(KeyCode.B); 步();
        Assert.Equal((V(2000, 0), 2), (作弊.localPosition, (int)玩家状态.困难等级));
        游戏设置.打开调试模式 = false; // the keys are dead then
        Input.Press(KeyCode.L); Input.Press(KeyCode.B); 步();
        Assert.Equal((V(2000, 0), 2), (作弊.localPosition, (int)玩家状态.困难等级));
    }

    [Fact]
    public void 工作7_载入场景()
    {
        // The building data is static, so it is cleared first so other tests do not add entries.
        区块建筑生成.区块建筑数据.Clear();
        (游戏设置.连接状态, 游戏设置.最新版本) = (false, "");
        // The server holds one announcement with version "0.5", which the loader should read as
        // the latest version.
        BmobServer.Insert(公告数据.TABLENAME, 公告("0.5"));
        var 根 = 物体("区块建筑").transform;
        var 区块 = 物体("区块1", 父: 物体("区域A", 父: 根).transform).transform;
        加<区块建筑生成>(物体("塔", V(3, 4), 父: 区块));
        加<区块建筑生成>(物体("墙", 父: 区块));
        var 条 = 加<Image>(物体("进度条"));
        加<数据载入>(物体("载入"), "区块建筑", 根, "进度条", 条);
        加<连接服务器初始化>(物体("连接"));
        步();
        // Entries are keyed by region and chunk names below the root, and keep the buildings in
        // child order.
        var 数据 = 区块建筑生成.区块建筑数据["区域A/区块1"];
        Assert.Equal(new[] { "塔", "墙" }, 数据.Select(d => d.名称));
        // Loading stops at 0.9 and waits for the server before asking for a scene.
        Assert.Equal((V(3, 4), 0.9f), (数据[0].位置, 条.fillAmount));
        Assert.Empty(SceneManager.Requests); // the server has not answered yet
        帧(1);
        Assert.Equal((true, "0.5"), (游戏设置.连接状态, 游戏设置.最新版本));
        // Once the server has answered, the connection is marked up with version "0.5" and scene
        // "1" is requested.
        Assert.Equal(new[] { "1" }, SceneManager.Requests);
        加<数据载入>(物体("载入2")); // with no buildings it goes straight on
        步();
        Assert.Equal(new[] { "1", "1" }, SceneManager.Requests);
    }

    [Fact]
    public void 工作9_游戏设置()
    {
        UI管理.打开UI界面(界面("菜单"));
        // Each setter clamps to 0..1: -1 gives 0 + 0 + 0 and 2 gives 1 + 1 + 1 = 3.
        var 音量 = new[] { -1f, 2f }.Select(v => // clamped to 0..1
        {
            游戏设置.设置主音量大小(v); 游戏设置.设置音效大小(v); 游戏设置.设置音乐大小(v);
            return 游戏设置.主音量 + 游戏设置.音效音量 + 游戏设置.音乐音量;
        }).ToArray();
        游戏设置.切换画质(2);
        游戏设置.修改分辨率(1280, 720, false);
        游戏设置.重新开始();
        游戏设置.返回主菜单();
        游戏设置.退出游戏();
        Assert.Equal(new[] { 0f, 3f }, 音量);
        Assert.Equal((2, 1280, 720, false, false, true),
            (QualitySettings.GetQualityLevel(), Screen.width, Screen.height, Screen.fullScreen, UI管理.是否打开UI, Application.QuitRequested));
        // The two scene requests come out in call order, and the quit call sets QuitRequested.
        Assert.Equal(new[] { "无尽模式", "1" }, SceneManager.Requests);
    }

    [Theory]
    [InlineData(游戏模式.冒险模式, "冒险模式")]
    [InlineData(游戏模式.防御模式, "防御模式")]
    [InlineData(游戏模式.自定义模式, "测试模式")]
    [InlineData(游戏模式.无尽梦魇, "无尽梦魇")]
    public void 规则_各模式的场景(游戏模式 模式, string 场景)
    {
        // 自定义模式 is the one case whose scene name differs from the mode's name.
        游戏设置.游戏模式 = 模式;
        游戏设置.开始游戏();
        Assert.Equal(new[] { 场景 }, SceneManager.Requests);
    }

    // Player; death screen with 提交战绩
    static (Animator, Text) 死亡玩家()
    {
        var 屏 = 界面("死亡界面");
        var 文字 = 加<Text>(物体("成绩"));
        加<提交战绩>(屏.gameObject, "成绩显示", 文字);
        // Gives the player's 玩家状态 its death screen, the one 提交战绩 sits on.
        EngineHost.Serialize(玩家().GetComponent<玩家状态>(), "死亡界面", 屏);
        return (屏, 文字);
    }

    [Fact]
    public void 工作10_死亡结算()
    {
        var (屏, 文字) = 死亡玩家();
        帧(2);
        // Damage far above any health kills the player at once.
        玩家状态.生命变化(伤害(100000, 阵营.敌人));
        float 时间 = 玩家状态.游戏时间;
        // Score is the play time times the difficulty, truncated, plus 100; 2.0 s at level 1 gives
        // 102.
        int 分数 = (int)(时间 * 玩家状态.困难等级) + 100;
        Assert.Equal((false, true), (玩家状态.Player.GetComponent<Collider>().enabled, 开(屏)));
        Assert.Equal("成绩: " + 分数, 文字.text);
        Assert.Equal(分数, 行().Single().分数.Get());
        // The best time and best level are also saved to PlayerPrefs.
        Assert.Equal((时间, 1), (PlayerPrefs.GetFloat("最长游戏时间"), PlayerPrefs.GetInt("最高等级")));
    }

    [Theory]
    [InlineData(游戏模式.无尽梦魇, true, 1)]
    [InlineData(游戏模式.自定义模式, true, 0)]
    [InlineData(游戏模式.冒险模式, false, 0)]
    public void 规则_各模式的死亡(游戏模式 模式, bool 结算, int 行数)
    {
        // Only 无尽梦魇 uploads a row and saves the best level; in 冒险模式 no death screen opens and the
        // collider stays on.
        游戏设置.游戏模式 = 模式;
        var (屏, _) = 死亡玩家();
        玩家状态.生命变化(伤害(100000, 阵营.敌人));
        Assert.Equal((结算, !结算), (开(屏), 玩家状态.Player.GetComponent<Collider>().enabled));
        Assert.Equal((行数, 行数 == 1), (行().Count, PlayerPrefs.HasKey("最高等级")));
    }

    [Fact]
    public void 工作13_延迟激活()
    {
        GameObject a = 物体("甲"), b = 物体("乙");
        a.SetActive(false); b.SetActive(false);
        加<延迟激活>(物体("延迟"), "延时", 2f, "激活物体", new[] { a, b });
        // 1.9 s is before the 2 s delay and 2.1 s is after it, so both objects switch on together
        // in between.
        帧(1.9f);
        Assert.False(a.activeSelf || b.activeSelf);
        帧(0.2f);
        Assert.True(a.activeSelf && b.activeSelf);
    }

    [Fact]
    public void 工作23_服务器记录()
    {
        玩家();
        加<武器槽>(物体("主槽"));
        加<武器槽>(物体("僚槽"), "类型", 武器槽.武器槽类型.僚机);
        var 战绩 = 加<提交战绩>(物体("死亡界面"), "成绩显示", 加<Text>(物体("成绩")));
        步();
        (玩家状态.材料, 玩家状态.困难等级, 玩家状态.城市威胁度) = (35, 3, 40f);
        玩家状态.玩家道具[3] = 2;
        float t = 玩家状态.游戏时间;
        战绩.计算成绩();
        var r = 行().Single();
        Assert.Equal(((int)(t * 3) + 100, "0.4.0.4", ((int)t).ToString(), "PC", 1, 35, 3, 40, 2, 0, 0),
            (r.分数.Get(), r.版本, r.游戏时间, r.平台, r.载具, r.材料, r.困难, r.威胁, (int)r.被动道具[3], r.武器.Single(), r.僚机武器.Single()));
        // The announcement comes back from the server with every field as written.
        BmobServer.Insert(公告数据.TABLENAME, 公告("0.5"));
        var g = BmobServer.Find<公告数据>(公告数据.TABLENAME).Single();
        Assert.Equal((9, "甲", "0.5", "60", "PC", 2, 2, 1011, 1021),
            (g.分数.Get(), g.playerName, g.版本, g.游戏时间, g.平台, g.载具, g.被动道具[3], g.武器.Single(), g.僚机武器.Single()));
    }

    /// <summary>
    /// Writes an empty zaijv and a one-entry beidong_daojv list and leaves every other column out.
    /// </summary>
    class 空列 : BmobTable
    {
        public override void write(BmobOutput o, bool all) { o.Put("zaijv", ""); o.Put("beidong_daojv", new List<string> { "3" }); }
    }

    [Fact]
    public void 规则_Bmob数据表空列缺列()
    {
        BmobServer.Insert("空", new 空列());
        var r = BmobServer.Find<Bmob数据表>("空").Single();
        // "" or missing: 0 or empty; a lone passive entry: none
        Assert.Equal((0, 0, 0, 0, 0, 0, 0, null), (r.载具, r.材料, r.困难, r.威胁, r.被动道具.Count, r.武器.Count, r.僚机武器.Count, r.分数));
        // 公告数据 needs its zaijv
        Assert.Throws<System.FormatException>(() => BmobServer.Find<公告数据>("空"));
    }

    /// <summary>
    /// Builds an action that calls "收到" on the receiver's transform.
    /// </summary>
    static 运行物体指定函数方式 发给(收信 收) => new 运行物体指定函数方式
    { 运行函数 = new[] { new 敌人死亡后_运行物体指定函数 { 物体 = 收.transform, 函数名称 = "收到" } } };

    [Fact]
    public void 工作35_击杀计数触发()
    {
        // The point pool is static and shared by name, so it starts empty.
        敌人死亡后.积分池.Clear();
        var 援军 = EngineHost.Prefab(物体("援军")).transform;
        var 点 = 物体("点", V(4, 2)).transform;
        var 门 = 物体("门"); 门.SetActive(false);
        var 收 = 加<收信>(物体("收信"));
        var 敌 = new[] { 敌人(V(0, 0)), 敌人(V(3, 0)) };
        // Both enemies count into the pool "波", which needs 2 points: the first kill leaves the
        // pool short and the second one reaches it.
        foreach (var e in 敌)
            加<敌人死亡后>(e.gameObject, "条件名称", "波", "所需执行积分", 2, "实例化物体", new 实例化物体方式 { 物体 = 援军, 坐标参照 = 点 },
                "激活物体", new 激活物体方式 { 物体 = new[] { 门.transform } }, "运行函数", 发给(收));
        步();
        敌[0].生命变化(伤害(1000));
        Assert.Equal((false, 0), (门.activeSelf, 收.次数));
        敌[1].生命变化(伤害(1000));
        // The reinforcement is placed at the reference point 点.
        Assert.Equal((true, 1, 点.position), (门.activeSelf, 收.次数, GameObject.Find("援军(Clone)").transform.position));
    }

    [Fact]
    public void 规则_积分池留余数()
    {
        敌人死亡后.积分池.Clear();
        var 收 = 加<收信>(物体("收信"));
        var 计 = 加<敌人死亡后>(物体("计"), "增加积分", 3, "所需执行积分", 5, "运行函数", 发给(收));
        步();
        // no name: the object's name
        var 记 = new[] { 1, 2, 3, 4 }.Select(_ => { 计.敌人死亡(); return (敌人死亡后.积分池["计"], 收.次数); }).ToArray();
        Assert.Equal(new[] { (3, 0), (1, 1), (4, 1), (2, 2) }, 记);
    }

    [Fact]
    public void 工作37_进出触发区()
    {
        GameObject p = 物体("Player"), 区 = 物体("区", V(5, 0), "触发区"), 旁 = 物体("旁", V(5, 0));
        加<Collider>(p); 加<进出区块判定>(p); 加<Collider>(区); 加<Collider>(旁);
        收信 收 = 加<收信>(区), 收2 = 加<收信>(旁);
        // Moving in, out and back in each raise the zone's count by one.
        var 次 = new[] { 5f, 0f, 5f }.Select(x => { p.transform.position = V(x, 0); 步(); return 收.次数; }).ToArray();
        Assert.Equal(new[] { 1, 2, 3 }, 次);
        Assert.Equal(0, 收2.次数); // not a 触发区
    }

    // camera at (0, 10), 敌人组, enemy prefab, Player at (-20, 0), zone
    static (Transform, Transform, Transform, GameObject) 刷怪场景()
    {
        加<Camera>(物体("相机", V(0, 10), "MainCamera"));
        var 区 = 物体("区", V(30, 0));
        加<Collider>(区, "radius", 2f);
        // The player starts at (-20, 0), well away from the zone of radius 2 at (30, 0), so
        // nothing spawns until it moves there.
        return (玩家(V(-20, 0)).transform, 物体("敌人组").transform, EngineHost.Prefab(物体("小兵")).transform, 区);
    }

    [Fact]
    public void 工作38_阵型刷怪()
    {
        var (p, 组, 敌, 区) = 刷怪场景();
        var 点 = 物体("点", V(10, 0)).transform;
        加<敌人刷新_条件>(区, "固定", new[] { new 固定点刷新参数 { 敌人 = 敌, 参考坐标 = 点, 每波数量 = 3 } });
        步();
        // Moving into the zone starts the single wave.
        p.position = 区.transform.position; 步();
        帧(0.08f); // 0.1 s ± 10% apart
        Assert.Equal(1, 组.childCount);
        帧(1);
        // Offsets from the point (10, 0) are (-1, 0), (-2, 1) and (-1.5, 1).
        Assert.Equal(new[] { V(9, 0), V(8, 1), V(8.5f, 1) }, 位置(组));
        // as a component it finds the camera and 敌人组 once awake
        var 刷 = 加<敌人刷新_生成>(物体("刷")); 步();
        刷.StartCoroutine(刷.I刷怪一波_随机(敌, 1));
        // One enemy from the new component joins the three already in 敌人组.
        Assert.Equal(4, 组.childCount);
    }

    [Fact]
    public void 工作39_触发区持续刷怪()
    {
        var (p, 组, 敌, 区) = 刷怪场景();
        // Continuous random spawning with a wave every 10 s while the player stays inside.
        加<敌人刷新_条件>(区, "方式", "持续", "随机", new[] { new 随机刷新参数 { 敌人 = 敌, 刷新频率 = 10 } });
        帧(3);
        Assert.Equal(0, 组.childCount);
        p.position = 区.transform.position; 步();
        Assert.Equal(1, 组.childCount);
        帧(8); // next wave after 0.1 + 1 + 10·(1 ± 0.3) s
        Assert.Equal(1, 组.childCount);
        帧(6.2f);
        Assert.Equal(2, 组.childCount);
        p.position = Vector3.zero; // leaving stops it
        帧(15);
        Assert.Equal(2, 组.childCount);
        // top or right edge of the view + 2, then -1 in x (formation)
        Assert.All(位置(组), e => Assert.True(Mathf.Abs(e.y - 17) < 1e-3f || Mathf.Abs(e.x - (1920f / 1080 * 5 + 1)) < 1e-3f));
    }

    [Fact]
    public void 规则_单次区的波次与离开()
    {
        var (p, 组, 敌, 区) = 刷怪场景();
        var 点 = 物体("点").transform;
        // Two waves, 10 s apart, each placed relative to 点.
        加<敌人刷新_条件>(区, "固定", new[] { new 固定点刷新参数 { 敌人 = 敌, 参考坐标 = 点, 波次 = 2, 刷新频率 = 10 } });
        步();
        p.position = 区.transform.position; 步();
        点.position = V(0, 5); // the next wave follows its point
        帧(8);
        Assert.Equal(1, 组.childCount);
        帧(6.2f);
        // The first wave spawned at (0, 0) and the second at the moved point (0, 5), each shifted
        // -1 in x.
        Assert.Equal(new[] { V(-1, 0), V(-1, 5) }, 位置(组));
        区.GetComponent<敌人刷新_条件>().刷怪(); // a second run has two waves again
        帧(30);
        Assert.Equal(4, 组.childCount);
        p.position = Vector3.zero; 步();
        帧(0.2f);
        // Unity's == reports a destroyed object as null, so the zone was destroyed once the player
        // left it.
        Assert.True(区 == null);
    }

    [Fact]
    public void 工作40_定量刷怪()
    {
        var (_, 组, 敌, _) = 刷怪场景();
        var 点 = 物体("点", V(3, 3)).transform;
        // Waits for difficulty 2, then spawns three enemies at 点, spread over 3 s.
        var 刷 = 加<敌人刷新_固定数量刷新>(物体("刷"), "困难等级", 2, "时间内刷完", 3f, "方式", 敌人刷新方式.固定位置, "固定刷新位置", new[] { 点 },
            "内容", new[] { new 敌人刷新内容 { 刷新目标 = 敌, 刷新数量 = 3 } });
        帧(3);
        Assert.Equal(0, 组.childCount); // waits for difficulty 2
        玩家状态.困难等级 = 2;
        帧(1);
        Assert.Equal(1, 组.childCount); // one each 3 s / 3
        帧(2);
        Assert.Equal(new[] { 点.position, 点.position, 点.position }, 位置(组));
        帧(1);
        // After the last spawn the component destroys itself.
        Assert.True(刷 == null);
    }

    [Fact]
    public void 规则_定量刷怪绕视野边()
    {
        var (p, 组, 敌, _) = 刷怪场景();
        // fixed points but none given: random, on the view's border + 2 around the player
        加<敌人刷新_固定数量刷新>(物体("刷"), "时间内刷完", 1f, "方式", 敌人刷新方式.固定位置,
            "内容", new[] { new 敌人刷新内容 { 刷新目标 = 敌, 刷新数量 = 20 } });
        帧(1.5f);
        Assert.Equal(20, 组.childCount);
        // w is the view's half-width plus 2; h is 7, 2 more than the half-height.
        float w = 1920f / 1080 * 5 + 2, h = 7, e = 1e-3f;
        Assert.All(位置(组).Select(a => a - p.position), d =>
            Assert.True(Mathf.Abs(Mathf.Abs(d.x) - w) < e && Mathf.Abs(d.y) <= h + e || Mathf.Abs(Mathf.Abs(d.y) - h) < e && Mathf.Abs(d.x) <= w + e));
    }

    [Fact]
    public void 工作42_五秒后存战绩()
    {
        // The stored level of 9 is higher than this run's, so it must survive the save.
        PlayerPrefs.SetInt("最高等级", 9); // better than this run: kept
        玩家();
        加<测试>(物体("测试"));
        帧(4.9f);
        Assert.False(PlayerPrefs.HasKey("最长游戏时间"));
        帧(0.2f);
        // The save happens about 5 s in: none exists at 4.9 s, one exists by 5.1 s.
        Assert.InRange(PlayerPrefs.GetFloat("最长游戏时间"), 4.9f, 5.1f);
        Assert.Equal((1, 9), (PlayerPrefs.GetInt("最高困难等级"), PlayerPrefs.GetInt("最高等级")));
    }
}
