/*
 * Tests player behaviour in a scene built by 场景, with the engine stepped by hand. 装配 sets up a
 * four-slot parts bar bound to the player, a camera, the 掉落物 parent and prefabs registered under
 * Resources paths. Tests then drive the code through clicks, frames and 玩家状态 calls. The asserts
 * record the rules expected of merging, slot placement, chips, stats, levels, threat and the tally
 * behind 游戏设置.黑名单.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class 玩家测试 : 场景
{
    // Stands for the bullets (设置子弹伤害) the turret prefabs would hold.
    public class 测试件 : MonoBehaviour
    {
        public int 伤害;
        void 设置子弹伤害(伤害参数类 值) => 伤害 = 值.伤害;
    }

    GameObject 玩;
    Transform 栏, 掉落物;
    玩家属性 属性;

    /// <summary>
    /// Registers a fresh GameObject carrying T, with its fields set, under the given path so that
    /// loads by that path return it; the field values are passed as name, value pairs.
    /// </summary>
    static void 件<T>(string 路径, params object[] 字段值) where T : Component => Resources.Register(路径, 加<T>(new GameObject(路径), 字段值));

    // The Player with a 4-slot parts bar, camera, 掉落物 and the crate, item, turret and chip prefabs.
    void 装配(芯片强化参数 芯片 = null)
    {
        玩 = 玩家();
        栏 = 物体("下道具").transform;
        for (int i = 0; i < 4; i++)
        {
            // Every slot starts named "0", and 栏位 reads the slot name, so "0" marks an empty slot
            // and a held part shows as its ID.
            Transform 格 = 物体("0", 父: 栏).transform;
            加<Image>(物体("Image", 父: 格));
            加<Text>(物体("Text", 父: 格));
        }
        加<下道具>(栏.gameObject, "player", 玩.transform);
        属性 = 加<玩家属性>(玩, "下道具", 栏);
        加<Camera>(物体("相机", new Vector3(0, 0, -10), "MainCamera"));
        掉落物 = 物体("掉落物").transform;
        GameObject 箱 = new GameObject();
        加<Collider>(箱); 加<Rigidbody>(箱); 加<道具箱>(箱);
        Resources.Register("物体/道具箱", 箱);
        GameObject 弹 = new GameObject();
        // 弹 becomes the bullet prefab for the three turret IDs, so tests can read the damage
        // passed to 设置子弹伤害 from a fired bullet's 测试件.
        加<测试件>(弹); EngineHost.Prefab(弹);
        foreach (int ID in new[] { 1011, 1012, 1021 }) 件<炮台基础>("物体/道具/" + ID, "子弹", 弹.transform);
        件<芯片_自动化升级>("物体/道具/4011", "参数", 芯片 ?? new 芯片强化参数());
        foreach (int ID in new[] { 2011, 3011, 3021 }) 件<道具基础>("物体/道具/" + ID);
        // The step lets the components just added start before any test acts.
        EngineHost.Step();
    }

    武器槽 槽(Vector3 位置, 部位类型 部位)
    {
        GameObject g = 物体("槽", 位置, "武器槽");
        g.layer = 3; // in 下道具's 射线层 10
        加<Collider>(g);
        return 加<武器槽>(g, "部位", 部位);
    }

    // A part into the empty bar, then a click on its slot takes it up.
    void 选(int ID)
    {
        属性.获得道具(new 炮台属性类(ID, 0));
        // The bar is empty here, so 获得道具 fills slot 0, and 安装部件 on that slot selects the part.
        栏.GetComponent<下道具>().安装部件(栏.GetChild(0));
    }

    // A left click at a world point (camera at z -10, 108 pixels a unit on 1920x1080).
    static void 点(Vector3 位置)
    {
        // Only x and y are used. For example, (3, 2) gives the pixel (960 + 324, 540 + 216) =
        // (1284, 756).
        Input.mousePosition = new Vector3(960 + 108 * 位置.x, 540 + 108 * 位置.y, 0);
        Input.Press(KeyCode.Mouse0);
        EngineHost.Step();
    }

    string 栏位(int i) => 栏.GetChild(i).name;

    /// <summary>
    /// Counts live instances of the prefab registered by 件 under that ID, which Unity names with a
    /// "(Clone)" suffix.
    /// </summary>
    static int 道具件数(int ID) => GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "物体/道具/" + ID + "(Clone)");

    [Fact]
    public void 工作3_血包()
    {
        玩家();
        玩家状态.生命变化_最终(50, 伤害参数类型.物理伤害);
        GameObject 包 = 物体("血包");
        加<Rigidbody>(包);
        加<血包>(包).初始化(20, new Vector3(6, 0, 0));
        帧(3);
        // Unity's overloaded == is true once the object has been destroyed, so this checks that
        // the pack was used up.
        Assert.True(包 == null);
        // 50 damage less the 20 from the pack leaves 最大生命 − 30.
        Assert.Equal(玩家状态.最大生命 - 30, (int)玩家状态.生命);
    }

    [Fact]
    public void 工作4_配件栏()
    {
        装配();
        武器槽 主 = 槽(new Vector3(3, 2, 5), 部位类型.主炮); // 15 from the camera
        加<Collider>(物体("挡", new Vector3(3, 2, 2))); // in front, on a layer the click ignores
        物品掉落.掉落物品(1011, Vector3.zero, 0);
        帧(0.1f);
        Assert.Equal("1011", 栏位(0));
        Assert.Equal("Lv.1", 栏.GetChild(0).Find("Text").GetComponent<Text>().text);
        栏.GetComponent<下道具>().安装部件(栏.GetChild(1)); // a slot that never held a part selects nothing
        Assert.Equal(0, 下道具.选中炮台.ID);
        Assert.Equal(0, 掉落物.childCount);
        栏.GetComponent<下道具>().安装部件(栏.GetChild(0));
        Assert.Equal("0", 栏位(0));
        点(主.transform.position);
        Assert.Equal(1011, 主.炮台ID);
        Assert.NotNull(主.GetComponentInChildren<炮台基础>());
        Assert.Equal(1, (int)玩家状态.玩家武器[1011]);
        // on open ground the part is dropped as a crate that gives it back
        选(1021);
        点(new Vector3(-6, 0, 0));
        Assert.Equal(1, 掉落物.childCount);
        // Moving the player onto the crate lets it be picked up during the next frames, which puts
        // 1021 back in slot 0.
        玩.transform.position = 掉落物.GetChild(0).position;
        帧(0.1f);
        Assert.Equal("1021", 栏位(0));
        Assert.Equal(0, 掉落物.childCount);
    }

    [Fact]
    public void 工作8_属性刷新()
    {
        玩家();
        属性加成类 加成 = 玩家状态.玩家属性加成;
        加成.生命_加成_百分百 = 50;
        加成.移动速度_加成_百分百 = 20;
        加成.攻速_百分百 = 50;
        加成.生命回复率_百分百 = 50;
        帧(1);
        // The second period expects 200, so 50% gives 300. The same base-times-bonus rule gives 12
        // for a 20% speed bonus, which implies a base of 10.
        Assert.Equal(300, (int)玩家状态.最大生命);
        Assert.Equal(12f, 玩家状态.移动速度, 3);
        Assert.Equal(1.5f, 玩家状态.攻击速度, 3);
        Assert.Equal(1.5f, 玩家状态.生命回复率, 3);
        // the next period starts again from the airframe's base
        帧(1);
        Assert.Equal(200, (int)玩家状态.最大生命);
    }

    [Fact]
    public void 工作10_本局状态()
    {
        装配();
        int 生命 = 玩家状态.生命;
        玩家状态.生命变化(伤害(10)); // 10 + (int)(10 × 1.02 + 1) at difficulty 1
        玩家状态.回复_生命(5);
        Assert.Equal(生命 - 16, (int)玩家状态.生命);
        玩家状态.玩家属性加成.生命回复_固定 = 7;
        帧(2);
        // The asserts expect a net gain of 7 over the 2 seconds, going from −16 to −9.
        Assert.Equal(生命 - 9, (int)玩家状态.生命);
        玩家状态.获得经验(10500);
        // 10500 experience is expected to give level 2 with 500 left over.
        Assert.Equal(2, (int)玩家状态.等级);
        Assert.Equal(500, (int)玩家状态.经验);
        int 材料 = 玩家状态.材料, 能量 = 玩家状态.能量;
        Assert.True(玩家状态.材料变化(20));
        Assert.Equal(材料 + 20, (int)玩家状态.材料);
        玩家状态.能量变化(-30);
        Assert.Equal(能量 - 30, (int)玩家状态.能量);
        玩家状态.道具数量变化(1011, 2);
        玩家状态.道具数量变化(3011, 1);
        玩家状态.道具数量变化(3011, 1);
        玩家状态.道具数量变化(2011, 1);
        Assert.Equal(2, (int)玩家状态.玩家武器[1011]);
        Assert.Equal(2, (int)玩家状态.玩家道具[3011]);
        玩家状态.道具数量变化(2011, 1);
        // Both IDs were given twice, yet the asserts expect one instance of 3011 and two of 2011.
        Assert.Equal((1, 2), (道具件数(3011), 道具件数(2011)));
        玩家状态.道具数量变化(3011, -2);
        EngineHost.Step();
        // Taking 3011's count to 0 is expected to remove its instance after one step.
        Assert.Equal(0, 道具件数(3011));
        Assert.False(游戏设置.黑名单);
    }

    [Fact]
    public void 工作36_芯片()
    {
        装配(new 芯片强化参数 { 自动寻敌 = true, 自动寻敌半径 = 0, 攻击间隔百分百 = 50, 攻击力百分百 = 50, 攻击力固定值 = 5 });
        武器槽 槽1 = 槽(new Vector3(0, 3, 0), 部位类型.主炮);
        敌人(new Vector3(5, 3, 0));
        EngineHost.Step();
        槽1.安装炮台(1011);
        槽1.安装芯片(4011);
        int 次数 = 0;
        Transform 子弹 = null;
        触发事件.事件监听 += e => { if (e is 炮台攻击事件 a) { 次数++; 子弹 = a.子弹; } };
        帧(2.25f);
        // Within 2.25 s, shots at 0.5, 1.0, 1.5 and 2.0 s make four.
        Assert.Equal(4, 次数); // every 0.5 s, not 1 s
        Assert.Equal(20, 子弹.GetComponent<测试件>().伤害); // 10 × 150% + 5
        // The enemy lies straight along +x from the slot. A z rotation of 270° turns the turret's
        // up axis to +x, so it is aimed at the enemy.
        Assert.Equal(270f, 槽1.GetComponentInChildren<炮台基础>().transform.eulerAngles.z, 2);
    }

    [Fact]
    public void 工作43_加载机型()
    {
        加载机型.加载机型ID = 3;
        GameObject 钮 = 物体("按钮");
        加<Image>(钮);
        加<技能按钮>(钮);
        加<技能列表>(物体("技能列表"), "技能按键", new[] { 钮.transform, 钮.transform });
        件<机型_猎手>("物体/机型/猎手");
        GameObject p = 玩家();
        加<加载机型>(p);
        帧(0.1f);
        Assert.NotNull(p.GetComponentInChildren<机型_猎手>());
        Assert.Equal(操作模式.猎手, 操作.操作_模式);
        int 能量 = 玩家状态.能量;
        钮.GetComponent<技能按钮>().按下();
        // Pressing the skill button of the airframe picked by ID 3 is expected to cost 80 energy.
        Assert.Equal(能量 - 80, (int)玩家状态.能量);
    }

    [Fact]
    public void 规则_合成与满栏()
    {
        装配();
        // Nine 1011s are expected to merge in threes: three 1012s, then one 1013 in slot 0.
        for (int i = 0; i < 9; i++) 属性.获得道具(new 炮台属性类(1011, 2));
        Assert.Equal(new[] { "1013", "0", "0", "0" }, new[] { 栏位(0), 栏位(1), 栏位(2), 栏位(3) });
        Assert.Equal(2, 玩家属性.道具组[0].等级); // the level goes on with the merged part
        for (int i = 0; i < 3; i++) Assert.True(属性.获得道具(new 炮台属性类(1013, 0)));
        // The three added 1013s are accepted, and the bar then turns away a fifth part.
        Assert.False(属性.获得道具(new 炮台属性类(1021, 0)));
        // with the bar full a part's crate stays; a passive item's goes to 玩家状态
        物品掉落.掉落物品(1021, Vector3.zero, 0);
        物品掉落.掉落物品(3011, Vector3.zero, 0);
        帧(0.1f);
        Assert.Equal(1, 掉落物.childCount);
        Assert.Equal(1, (int)玩家状态.玩家道具[3011]);
    }

    [Fact]
    public void 规则_武器槽部位与芯片()
    {
        装配();
        武器槽 主 = 槽(new Vector3(3, 2, 0), 部位类型.主炮), 副 = 槽(new Vector3(-3, 2, 0), 部位类型.副炮);
        EngineHost.Step();
        Assert.Equal(new[] { 主, 副 }, 武器槽.主武器槽);
        主.安装炮台(1011);
        选(1021);
        点(主.transform.position);
        // The 1021 is refused by this 主炮 slot and dropped as a crate, so the slot keeps 1011.
        Assert.Equal(1011, 主.炮台ID);
        Assert.Equal(1, 掉落物.childCount);
        // the turret there is dropped for the new one
        选(1012);
        点(主.transform.position);
        Assert.Equal(1012, 主.炮台ID);
        Assert.Equal(2, 掉落物.childCount);
        // Only the new turret is counted in 玩家武器. The displaced 1011 left both the slot and the
        // tally.
        Assert.Equal(new[] { 1012 }, 玩家状态.玩家武器.Keys);
        Assert.Equal(1, 主.transform.childCount);
        // a chip fits a slot of any 部位
        选(4011);
        点(副.transform.position);
        Assert.NotNull(副.GetComponentInChildren<芯片_自动化升级>());
        // Unlike a turret, the chip drops nothing when it goes into 副.
        Assert.Equal(2, 掉落物.childCount);
    }

    [Fact]
    public void 规则_材料能量升级威胁()
    {
        玩家();
        int 材料 = 玩家状态.材料;
        // A change that would take 材料 below zero is refused and leaves the amount as it was.
        Assert.False(玩家状态.材料变化(-材料 - 1));
        Assert.Equal(材料, (int)玩家状态.材料);
        Assert.True(玩家状态.材料变化(-材料));
        玩家状态.能量变化(玩家状态.最大能量 + 5 - 玩家状态.能量);
        // The asserts expect 500 材料 here, and energy capped at 最大能量.
        Assert.Equal(500, (int)玩家状态.材料);
        Assert.Equal((int)玩家状态.最大能量, (int)玩家状态.能量);
        玩家状态.能量变化(-99999);
        Assert.Equal(0, (int)玩家状态.能量);
        玩家状态.生命变化_最终(50, 伤害参数类型.物理伤害);
        玩家状态.获得经验(15000);
        Assert.Equal(5000, (int)玩家状态.经验);
        Assert.Equal(230, (int)玩家状态.最大生命);
        // 15000 experience leaves 5000. 生命 180 is still 50 below 最大生命 230.
        Assert.Equal(180, (int)玩家状态.生命);
        玩家状态.城市威胁度变化(130);
        Assert.Equal(30f, 玩家状态.城市威胁度, 3);
        // 130 is expected to raise the difficulty by one and keep 30, so 100 is used up per step.
        Assert.Equal(2, (int)玩家状态.困难等级);
        玩家状态.城市威胁度变化(-240); // one step per change
        // 30 − 240 = −210. One step down adds back 100, giving −110.
        Assert.Equal(-110f, 玩家状态.城市威胁度, 3);
        Assert.Equal(1, (int)玩家状态.困难等级);
        Assert.False(游戏设置.黑名单);
    }

    [Theory, InlineData(0), InlineData(1), InlineData(2), InlineData(3)]
    public void 规则_验证系统计数(int 改)
    {
        装配();
        玩家状态.困难等级变化(1);
        玩家状态.道具数量变化(1011, 2);
        玩家状态.道具数量变化(1011, -1);
        玩家状态.道具数量变化(3011, 1);
        Assert.False(游戏设置.黑名单);
        // a value changed past the …变化 methods shows at its next tallied change
        if (改 == 0) 玩家状态.困难等级 = 玩家状态.困难等级 + 1;
        if (改 == 1) 玩家状态.材料 = 玩家状态.材料 + 1;
        if (改 == 2) 玩家状态.玩家武器[1011] = 5;
        if (改 == 3) 玩家状态.玩家道具[3011] = 5;
        玩家状态.困难等级变化(1);
        玩家状态.材料变化(1);
        玩家状态.道具数量变化(1011, 1);
        玩家状态.道具数量变化(3011, 1);
        // In each case the tallied changes after the direct write are expected to set 黑名单, while
        // the same calls without that write did not.
        Assert.True(游戏设置.黑名单);
    }
}
