/*
 * Builds an endless-mode scene by hand, runs it with simulated input, and prints how the run goes.
 * Fields are set the way the inspector would set them, through EngineHost.Serialize. Prefabs are
 * registered under the same Resources paths that 加载机型, 武器槽 and 物品掉落 load from. Every object the
 * scripts find by name or tag is created before the first EngineHost.Step. After that,
 * Input.Hold/Press and EngineHost.Run drive the frames, and the static 玩家状态 is read back for
 * output.
 */
using System;
using System.Linq;
using cn.bmob.io;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the endless-mode game scene: builds the objects the scripts look up,
/// registers the prefabs the run loads, then plays frames with keys and clicks and prints the run.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each object starts at local z 0. With no parent, x and y are world coordinates.
    /// </summary>
    static GameObject 物体(string 名, Transform 父 = null, float x = 0, float y = 0, string 标签 = "Untagged")
    {
        GameObject go = new GameObject(名);
        go.tag = 标签;
        if (父 != null) go.transform.SetParent(父);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    //加组件, 字段按检视面板设置: 加<T>(go, "字段", 值, ...)
    static T 加<T>(GameObject go, params object[] 字段值) where T : Component
    {
        T c = go.AddComponent<T>();
        // The values are read as name/value pairs, so an odd count throws at 字段值[i + 1].
        for (int i = 0; i < 字段值.Length; i += 2) EngineHost.Serialize(c, (string)字段值[i], 字段值[i + 1]);
        return c;
    }

    //相机在原点时世界坐标的屏幕点
    static Vector3 屏幕点(Vector3 p)
    {
        // For example, with h = 5 on a 1920×1080 screen, w ≈ 8.89. The point (0, 0.6) then maps to
        // (960, 604.8).
        float h = Camera.main.orthographicSize, w = h * Screen.width / Screen.height;
        return new Vector3((p.x / w + 1) * Screen.width / 2, (p.y / h + 1) * Screen.height / 2, 0);
    }

    static void 显示(string 时刻)
    {
        Vector3 p = 玩家状态.Player.position;
        // Finds 敌人组 by name, so this only works once the scene has been built.
        Console.WriteLine($"[{时刻}] 位置 ({p.x:F1}, {p.y:F1}) 生命 {(int)玩家状态.生命}/{(int)玩家状态.最大生命} 能量 {(int)玩家状态.能量}"
            + $" 材料 {(int)玩家状态.材料} 困难等级 {(int)玩家状态.困难等级} 敌人 {GameObject.Find("敌人组").transform.childCount}");
    }

    public static void Main()
    {
        //场景 (随机数定种, 每次跑出同样的一局)
        UnityEngine.Random.InitState(1);
        加<游戏设置>(物体("游戏设置"), "发布平台", 发布平台.PC);
        游戏设置.游戏模式 = 游戏模式.无尽模式;
        GameObject 相机 = 物体("Main Camera", null, 0, 0, "MainCamera");
        相机.transform.position = new Vector3(0, 0, -10);
        加<Camera>(相机);
        物体("敌人组");
        物体("掉落物");

        //预制体: 机型, 炮台和子弹, 道具箱, 敌人
        GameObject 机体 = 物体("战车");
        GameObject 特效 = 物体("技能特效", 机体.transform);
        特效.SetActive(false);
        加<机型_战车>(机体, "技能特效", 特效);
        // 加载机型.Start loads this path for 加载机型ID, and the airframe's 技能特效 starts inactive.
        Resources.Register(字典.机型[加载机型.加载机型ID].地址, 机体);

        GameObject 子弹 = 物体("子弹");
        // The bullet gets three children, 前, 中 and 后, and only 前 is given 自动销毁.
        foreach (string 阶段 in new[] { "前", "中", "后" }) 物体(阶段, 子弹.transform);
        加<自动销毁>(子弹.transform.Find("前").gameObject);
        加<子弹_普通>(子弹);
        加<Collider>(子弹, "radius", 0.2f);
        GameObject 炮台 = 物体("机枪");
        加<炮台基础>(炮台, "子弹", EngineHost.Prefab(子弹).transform);
        // Registering under item 1011's address lets 武器槽.生成 build this turret when a machine-gun
        // item is installed.
        Resources.Register(字典.道具[1011].地址, 炮台);

        GameObject 箱 = 物体("道具箱");
        加<道具箱>(箱);
        加<Collider>(箱);
        加<Rigidbody>(箱);
        // This path must match the one 物品掉落.掉落物品 loads.
        Resources.Register("物体/道具箱", 箱);

        GameObject 敌 = 物体("敌人", null, 0, 0, "敌人");
        加<Collider>(敌);
        加<Rigidbody>(敌, "isKinematic", true);
        加<敌人属性>(敌, "生命", 20);
        //攻击范围: 频闪的近战伤害, 每秒咬一口
        GameObject 攻击 = 物体("攻击范围", 敌.transform);
        加<Collider>(攻击, "radius", 1f);
        加<近战伤害>(攻击, "阵营", 阵营.敌人, "伤害", 3, "方式", 近战伤害.触发方式.频闪, "触发器动态开关频率", 0.9f);
        EngineHost.Prefab(敌);

        //刷怪: 16个敌人, 80秒内刷在玩家巡逻线上
        GameObject 刷新 = 物体("敌人刷新");
        // Four fixed spawn points at x = 3, 6, 9 and 12 with y = 1.5, which lie along the patrol
        // line.
        Transform[] 刷新点 = new[] { 3f, 6f, 9f, 12f }.Select(x => 物体("刷新点", null, x, 1.5f).transform).ToArray();
        加<敌人刷新_固定数量刷新>(刷新, "内容", new[] { new 敌人刷新内容 { 刷新目标 = 敌.transform, 刷新数量 = 16 } },
            "困难等级", 1, "时间内刷完", 80f, "方式", 敌人刷新方式.固定位置, "固定刷新位置", 刷新点);

        //UI
        GameObject UI = 物体("UI");
        Func<string, Animator> 面板 = 名 => 加<Animator>(物体(名, UI.transform));
        Animator 死亡界面 = 面板("死亡界面");
        Text 成绩 = 加<Text>(物体("成绩", 死亡界面.transform));
        加<提交战绩>(死亡界面.gameObject, "成绩显示", 成绩);
        加<UI管理>(UI, "游戏内容界面", 面板("游戏内容界面"), "菜单界面", 面板("菜单界面"), "死亡界面", 死亡界面,
            "作弊菜单", 物体("作弊菜单", UI.transform).transform);
        GameObject 道具栏 = 物体("下道具", UI.transform);
        for (int i = 0; i < 4; i++)
        {
            GameObject 格 = 物体("0", 道具栏.transform);
            加<Image>(物体("Image", 格.transform));
            加<Text>(物体("Text", 格.transform));
        }
        GameObject 技能栏 = 物体("技能列表", UI.transform);
        Transform[] 按键 = Enum.GetNames(typeof(技能按键类型)).Select(名 =>
        {
            GameObject b = 物体(名, 技能栏.transform);
            加<Image>(b);
            加<技能按钮>(b);
            return b.transform;
        }).ToArray();
        加<技能列表>(技能栏, "技能按键", 按键);

        //玩家, 武器槽在车头
        GameObject 玩家 = 物体("Player", null, 0, 0, "Player");
        加<Collider>(玩家);
        加<Rigidbody>(玩家, "isKinematic", true);
        GameObject 槽 = 物体("武器槽", 玩家.transform, 0, 0.6f, "武器槽");
        槽.layer = 3; // 下道具的射线层 10 = 层 1 和 3
        加<Collider>(槽, "radius", 0.3f);
        加<Rigidbody>(槽, "isKinematic", true);
        加<武器槽>(槽, "部位", 部位类型.主炮);
        加<玩家状态>(玩家, "死亡界面", 死亡界面);
        加<操作>(玩家, "显示帧数", 加<Text>(物体("帧数", UI.transform)));
        加<玩家属性>(玩家, "下道具", 道具栏.transform);
        加<加载机型>(玩家);
        加<下道具>(道具栏, "player", 玩家.transform);

        // The first step runs Awake and Start. That builds the airframe, sets up 玩家状态, and lets
        // 武器槽 add itself to 主武器槽.
        EngineHost.Step();
        显示("开始");

        //一个机枪道具箱在前方, 开过去捡起
        物品掉落.掉落物品(1011, new Vector3(0, 1.3f, 0), 0);
        // The box is dropped with force 0, so it sits still at y 1.3. Holding W for 0.3 s drives
        // the car onto it.
        Input.Hold(KeyCode.W, true);
        EngineHost.Run(0.3f);
        Input.Hold(KeyCode.W, false);
        Console.WriteLine("捡到道具, 道具栏第1格: " + 道具栏.transform.GetChild(0).Find("Text").GetComponent<Text>().text);

        //点道具栏的格子, 再点车头的武器槽装上
        道具栏.GetComponent<下道具>().安装部件(道具栏.transform.GetChild(0));
        // The click lands on the slot's world position, converted as if the camera were at the
        // origin.
        Input.mousePosition = 屏幕点(槽.transform.position);
        Input.Press(KeyCode.Mouse0);
        // The press only takes effect inside a frame, so the slot is read after one step.
        EngineHost.Step();
        Console.WriteLine("武器槽炮台: " + 槽.GetComponent<武器槽>().炮台ID);

        //来回巡逻(右3秒, 左3秒), 能量攒到500(40秒)后按机型技能
        技能按钮 技能 = 技能列表.获取技能按键(技能按键类型.机型技能一).GetComponent<技能按钮>();
        for (int 秒 = 1; 秒 <= 120 && 玩家状态.生命 > 0; 秒++)
        {
            // (秒-1)%6 < 3 holds for seconds 1–3 and 7–9 (right) and fails for 4–6 (left).
            bool 向右 = (秒 - 1) % 6 < 3;
            Input.Hold(KeyCode.D, 向右);
            Input.Hold(KeyCode.A, !向右);
            if (秒 == 41)
            {
                // Energy is recorded before the press so the log shows both the cost and whether a
                // refused press changed nothing.
                int 能量 = 玩家状态.能量;
                技能.按下();
                Console.WriteLine($"按下机型技能: 能量 {能量} -> {(int)玩家状态.能量}");
            }
            EngineHost.Run(1f);
            // Prints every fifth second, and also in the second of death so the final state is
            // shown.
            if (秒 % 5 == 0 || 玩家状态.生命 <= 0) 显示(秒 + "s");
        }

        if (玩家状态.生命 <= 0)
        {
            Console.WriteLine("玩家阵亡, 死亡界面打开: " + 死亡界面.GetBool("是否打开") + ", " + 成绩.text);
            // 提交战绩.计算成绩 writes its row with BmobServer.Insert, so the last row is this run's.
            Bmob数据表 行 = BmobServer.Find<Bmob数据表>(Bmob数据表.TABLENAME).Last();
            Console.WriteLine($"战绩: 分数 {行.分数} 游戏时间 {行.游戏时间} 载具 {行.载具} 材料 {行.材料} 困难 {行.困难} 武器 [{string.Join(",", 行.武器)}]");
        }
        else
        {
            Console.WriteLine($"时间到, 存活 {(int)玩家状态.游戏时间} 秒");
        }
        // Only log lines that start with "Error" are printed and counted.
        foreach (string 行 in EngineHost.Log.Where(l => l.StartsWith("Error"))) Console.WriteLine(行);
        Console.WriteLine("错误日志: " + EngineHost.Log.Count(l => l.StartsWith("Error")) + " 行");
    }
}
