/*
 * Holds the player's combat state in static anti-cheat values, which other code reads and changes
 * through static methods for damage, healing, energy, materials, experience and item counts. Awake
 * resets every static. Start then builds the level table, applies the aircraft's base health and
 * shield, and starts three repeating timers: per-second regeneration, periodic attribute
 * recomputation and a half-second 2D lock. Damage is scaled by difficulty and then routed through
 * 伤害计算 and immunity, and it may turn into healing; health reaching zero sends 游戏结束. Item changes
 * are reported to 验证系统, and passive items spawn a tracked prefab on first pickup.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class 玩家状态 : MonoBehaviour
{
    //城市威胁度
    public static ObscuredFloat 城市威胁度 = 0f;
    //困难等级
    public static ObscuredInt 困难等级 = 1;
    //位置
    public static Transform Player;
    //等级
    public static ObscuredInt 等级 = 1;
    //经验
    public static ObscuredInt 经验 = 0;
    //伤害免疫
    public static ObscuredFloat 伤害免疫 = 0f;
    //生命上限
    public static ObscuredInt 最大生命 = 150;
    //护盾上限
    public static ObscuredInt 最大护盾 = 80;
    //能量上限
    public static ObscuredInt 最大能量 = 100;
    //当前能量
    public static ObscuredInt 能量 = 100;
    //能量生成
    public static ObscuredInt 能量生成 = 10;
    //当前生命
    public static ObscuredInt 生命 = 150;
    //生命回复率
    public static ObscuredFloat 生命回复率 = 1f;
    //当前护盾
    public static ObscuredInt 护盾 = 80;
    //材料
    public static ObscuredInt 材料 = 1000;
    //移动速度
    public static ObscuredFloat 移动速度 = 1f;
    //攻击力加成
    public static ObscuredFloat 攻击力加成 = 0f;
    //生命回复
    public static ObscuredInt 生命回复 = 0;
    //护盾回复
    public static ObscuredInt 护盾回复 = 0;
    //护盾回复冷却
    public static ObscuredFloat 护盾回复冷却 = 5f;
    //玩家武器
    public static Dictionary<int, ObscuredInt> 玩家武器;
    //最大道具数量
    public static ObscuredInt 最大道具数量 = 50;
    //当前道具数量
    public static ObscuredInt 当前道具数量 = 0;
    //攻击速度
    public static ObscuredFloat 攻击速度 = 1f;
    //游戏时间
    public static ObscuredFloat 游戏时间 = 0f;
    //玩家道具
    public static Dictionary<int, ObscuredInt> 玩家道具 = new Dictionary<int, ObscuredInt>();

    [SerializeField] private Animator 死亡界面;
    /// <summary>
    /// Level table keyed by levels 1 to 11, filled by 设置升级 and read by 等级属性设置 and 检测是否升级.
    /// </summary>
    private Dictionary<int, 玩家升级类> 升级 = new Dictionary<int, 玩家升级类>();//升级数据
    //被动道具
    private static Dictionary<int, Transform> 被动道具追踪 = new Dictionary<int, Transform>();
    //属性加成
    public static 属性加成类 玩家属性加成;
    //护盾回复冷却
    private static float 当前护盾回复冷却 = 0;

    /// <summary>
    /// Static fields keep their values across scene loads, so every one is reset here before any
    /// Start runs; the lookup after it needs a scene object named Player.
    /// </summary>
    void Awake()
    {
        //初始化状态
        状态初始化();
        Player = GameObject.Find("Player").transform;
    }

    void Update()
    {
        游戏时间 += Time.deltaTime;
    }

    void Start()
    {
        //升级列表设置
        设置升级();
        //属性搭配等级
        等级属性设置();

        // The aircraft's base stats overwrite the level-1 health and shield set just above, and
        // both are refilled to full.
        机型参数类 机型 = 字典.机型[加载机型.加载机型ID];
        玩家属性加成 = new 属性加成类(机型.基础生命, 机型.基础护盾, 机型.基础移速, 机型.基础攻击力, 机型.基础最大能量, 机型.基础能量生成);
        最大生命 = 机型.基础生命;
        生命 = 最大生命;
        最大护盾 = 机型.基础护盾;
        护盾 = 最大护盾;
        // The method names are passed as strings, so renaming 自动回复, 刷新属性 or 强制2D breaks these
        // timers.
        InvokeRepeating("自动回复", 0, 1);//1秒执行一次
        InvokeRepeating("刷新属性", 0, 游戏设置.属性刷新频率);
        InvokeRepeating("强制2D", 0, 0.5f);
    }

    private void 强制2D()
    {
        物体相关处理.强制2D(transform);
    }

    private void 状态初始化()
    {
        玩家道具 = new Dictionary<int, ObscuredInt>();
        // Weapons get a dictionary only here, because the field has no initializer, so this must
        // run before 获取武器 or 减少武器.
        玩家武器 = new Dictionary<int, ObscuredInt>();
        城市威胁度 = 0f;
        困难等级 = 1;
        //战斗属性
        等级 = 1;
        经验 = 0;
        伤害免疫 = 0f;
        最大生命 = 150;
        最大护盾 = 80;
        最大能量 = 100;
        能量 = 100;
        能量生成 = 10;
        生命 = 150;
        护盾 = 80;
        材料 = 1;
        移动速度 = 1f;
        攻击力加成 = 0f;
        生命回复 = 0;
        护盾回复 = 0;
        护盾回复冷却 = 5f;
        当前护盾回复冷却 = 0;
        最大道具数量 = 50;
        当前道具数量 = 0;
        游戏时间 = 0f;
        被动道具追踪 = new Dictionary<int, Transform>();
        //武器槽重载
        武器槽.主武器槽 = new List<武器槽>();
        武器槽.僚机武器槽 = new List<武器槽>();
        验证系统.初始化();//验证重载
    }

    /// <summary>
    /// 城市威胁度变化
    /// </summary>
    /// <param name="val"></param>
    public static void 城市威胁度变化(float val)
    {
        城市威胁度 += val;
        //城市威胁度变化
        if (城市威胁度 >= 100)
        {
            城市威胁度 -= 100;
            困难等级变化(1);
        }

        if (城市威胁度 <= -100)
        {
            城市威胁度 += 100;
            困难等级变化(-1);
        }
    }

    /// <summary>
    /// 困难等级变化
    /// </summary>
    /// <param name="val"></param>
    public static void 困难等级变化(int val)
    {
        // The level is not bounded here; only the delta is passed on for validation.
        困难等级 += val;

        //数据验证
        验证系统.验证难度(val);
    }

    /// <summary>
    /// 升级设置
    /// </summary>
    private void 设置升级()
    {
        // Add throws if a key repeats, so this runs only once per component, from Start; level 11
        // is the last entry and 检测是否升级 stops there.
        升级.Add(1, new 玩家升级类(1, 10000, 150, 80));
        升级.Add(2, new 玩家升级类(2, 20000, 230, 120));
        升级.Add(3, new 玩家升级类(3, 30000, 310, 160));
        升级.Add(4, new 玩家升级类(4, 40000, 400, 200));
        升级.Add(5, new 玩家升级类(5, 50000, 500, 240));
        升级.Add(6, new 玩家升级类(6, 50000, 600, 300));
        升级.Add(7, new 玩家升级类(7, 50000, 700, 300));
        升级.Add(8, new 玩家升级类(8, 50000, 800, 300));
        升级.Add(9, new 玩家升级类(9, 50000, 900, 300));
        升级.Add(10, new 玩家升级类(10, 50000, 1000, 300));
        升级.Add(11, new 玩家升级类(11, 50000, 1100, 300));
    }

    private void 等级属性设置()
    {
        // Missing health and shield are kept instead of ratios: at 120 of 150 health, a level
        // whose maximum is 230 gives 200.
        int 止血 = 最大生命 - 生命;
        int 补充 = 最大护盾 - 护盾;
        最大生命 = 升级[等级].生命;
        最大护盾 = 升级[等级].护盾;
        生命 = 最大生命 - 止血;
        护盾 = 最大护盾 - 补充;
    }

    /// <summary>
    /// 生命回复
    /// </summary>
    /// <param name="val"></param>
    public static void 回复_生命(int val)
    {
        // Nothing happens for non-positive amounts or when health is already full.
        if (val <= 0 || 生命 >= 最大生命)
        {
            return;
        }

        // The scaled amount is what gets applied, reported and shown, so rate 1.5 turns 10 into
        // 15. The cap comes after the event, so listeners may see more than was actually gained.
        val = (int)(生命回复率 * val);

        生命 += val;

        触发事件.执行事件(new 事件_生命回复(val));

        if (生命 > 最大生命)
        {
            生命 = 最大生命;
        }
        伤害显示_生成.生成(-val, 伤害参数类型.物理伤害, Player.position);
    }

    /// <summary>
    /// 生命减少
    /// </summary>
    /// <param name="val"></param>
    public static void 生命变化(伤害参数类 val)
    {
        伤害参数类 处理后数据 = new 伤害参数类(val);


        // Difficulty d adds the truncated damage × (1 + 0.02·d²) + d on top. For example, 100
        // damage at d 1 adds 103 for 203, and at d 5 it adds 155 for 255.
        处理后数据.伤害 += (int)(处理后数据.伤害 * (1 + 困难等级 * 困难等级 * 0.02f) + 困难等级);

        触发事件.执行事件(new 事件_受伤类(处理后数据));

        生命变化_最终(处理后数据.伤害, 处理后数据.类型);

        // Each hit restarts the shield cooldown, so 自动回复 regenerates shield only after that many
        // quiet ticks.
        当前护盾回复冷却 = 护盾回复冷却;
    }

    public static void 生命变化_最终(int val, 伤害参数类型 类型)
    {
        // A negative result becomes healing through 回复_生命 instead of damage; immunity 0.25 cuts a
        // computed 40 to 30.
        val = (int)(伤害计算.计算(val, 敌人种类_结构.无特别, 类型) * (1 - 伤害免疫));

        if (val < 0)
        {
            回复_生命(-val);
            return;
        }
        伤害显示_生成.生成(val, 类型, Player.position);

        if (游戏设置.游戏模式 == 游戏模式.无尽梦魇)
        {
            // Every hit in this mode stacks five more onto the movement slowdown, until 刷新属性
            // rebuilds 玩家属性加成.
            玩家属性加成.移动速度_减少_百分百 += 5;
        }

        生命 -= val;

        // Health is not clamped at zero, and DontRequireReceiver lets the Player object lack a
        // 游戏结束 handler.
        if (生命 <= 0)
        {
            Player.SendMessage("游戏结束", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// 经验获得
    /// </summary>
    /// <param name="val"></param>
    public static void 获得经验(int val)
    {
        经验 += val;
        // Without DontRequireReceiver, Unity logs an error if no component on Player has 检测是否升级.
        Player.SendMessage("检测是否升级");
    }

    /// <summary>
    /// 材料变化
    /// </summary>
    /// <param name="val"></param>
    public static bool 材料变化(int val)
    {
        // A gain always succeeds, but a cost succeeds only if affordable: with 50 material, -80
        // returns false and changes nothing. Zero falls to the second branch and returns true
        // whenever material is not negative.
        if (val > 0)
        {
            材料 += val;

            //数据验证
            验证系统.验证材料(val);
            return true;
        }

        if (材料 >= -val)
        {
            材料 += val;
            //数据验证
            验证系统.验证材料(val);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 能量变化
    /// </summary>
    /// <param name="val"></param>
    public static void 能量变化(int val)
    {
        能量 += val;
        if (能量 < 0)
        {
            能量 = 0;
        }
        // Overflow is converted to material at 100 per point: 95 of 100 energy plus 10 caps at 100
        // and adds 500 material.
        if (能量 > 最大能量)
        {
            int 多余能量 = 能量 - 最大能量;
            能量 = 最大能量;
            材料变化(多余能量 * 100);
        }

    }

    /// <summary>
    /// 检测是否升级
    /// </summary>
    public void 检测是否升级()
    {
        // At most one level is gained per call, and the surplus carries over: if level 1 needs
        // 10000, then 12500 experience gives level 2 with 2500 left. The check against 11 also
        // keeps 升级[等级] in range.
        if (等级 < 11 && 经验 >= 升级[等级].下一等级所需经验)
        {
            //计算剩余的经验
            int 剩余经验 = 经验 - 升级[等级].下一等级所需经验;
            //等级提升
            等级 += 1;
            //赋值剩余经验
            经验 = 剩余经验;
            //属性提升
            等级属性设置();
        }
    }

    public void 游戏结束()
    {
        // Only the two endless modes score and save a record. 自定义模式 just disables the collider and
        // shows the death panel, and the other modes do nothing.
        switch (游戏设置.游戏模式)
        {
            case 游戏模式.无尽模式:
                GetComponent<Collider>().enabled = false;
                UI管理.打开死亡界面(死亡界面);
                死亡界面.GetComponent<提交战绩>().计算成绩();
                //战绩记录保存
                new 个人战绩类().保存_个人战绩();
                break;

            case 游戏模式.无尽梦魇:
                GetComponent<Collider>().enabled = false;
                UI管理.打开死亡界面(死亡界面);
                死亡界面.GetComponent<提交战绩>().计算成绩();
                //战绩记录保存
                new 个人战绩类().保存_个人战绩();
                break;

            case 游戏模式.自定义模式:
                GetComponent<Collider>().enabled = false;
                UI管理.打开死亡界面(死亡界面);
                break;

            case 游戏模式.冒险模式:
                break;
            case 游戏模式.防御模式:
                break;

            default: break;

        }

    }

    /// <summary>
    /// 当自动回复
    /// </summary>
    void 自动回复()
    {
        // This runs once a second, so the cooldown drops by one per second and is held at zero,
        // which is when shield regeneration happens.
        当前护盾回复冷却--;

        if (当前护盾回复冷却 < 0)
        {
            //预防补错数据
            当前护盾回复冷却 = 0;
        }

        // Health regeneration is scaled by 生命回复率 and truncated, so 3 at rate 1.5 gives 4.
        int 生命回复_显示 = (int)(生命回复 * 生命回复率);

        // Energy is added before the caps, and any overflow turns into material inside 能量变化.
        能量变化(能量生成);

        生命 += 生命回复_显示;
        if (当前护盾回复冷却 == 0)
        {
            护盾 += 护盾回复;
        }


        if (生命 > 最大生命)
        {
            生命 = 最大生命;
        }
        if (护盾 > 最大护盾)
        {
            护盾 = 最大护盾;
        }

        if (生命回复_显示 > 0)
        {
            触发事件.执行事件(new 事件_生命回复(生命回复_显示));
        }

        if (能量 < 0)
        {
            能量 = 0;
            玩家属性加成.攻速_总百分百 -= 80;
        }
    }//自动回复

    void 刷新属性()
    {
        // Modifiers gathered since the last call are computed once and then dropped when a fresh
        // object is built from the aircraft's base values.
        玩家属性加成.计算玩家属性();
        机型参数类 机型 = 字典.机型[加载机型.加载机型ID];
        玩家属性加成 = new 属性加成类(机型.基础生命, 机型.基础护盾, 机型.基础移速, 机型.基础攻击力, 机型.基础最大能量, 机型.基础能量生成);
    }

    static void 获取武器(int ID, int count = 1)
    {
        if (玩家武器.ContainsKey(ID))
        {
            玩家武器[ID] += count;
        }
        else
        {
            玩家武器.Add(ID, count);
        }
        刷新当前道具数量();
    }

    /// <summary>
    /// Expects a negative count and removes the weapon once its total reaches zero or less; unknown
    /// IDs are ignored.
    /// </summary>
    static void 减少武器(int ID, int count)
    {
        if (玩家武器.ContainsKey(ID))
        {
            玩家武器[ID] += count;
            if (玩家武器[ID] <= 0)
            {
                玩家武器.Remove(ID);
            }
        }
        刷新当前道具数量();
    }

    private static void 刷新当前道具数量()
    {
        // Iterates over a copy's keys and sums the counts held in 玩家道具.
        Dictionary<int, ObscuredInt> 暂时存储 = new Dictionary<int, ObscuredInt>(玩家道具);
        当前道具数量 = 0;
        foreach (var key in 暂时存储.Keys)
        {
            当前道具数量 += 玩家道具[key];
        }
    }

    public static void 道具数量变化(int ID, int count)
    {
        // Item IDs missing from the dictionary are ignored.
        if (!字典.道具.ContainsKey(ID))
        {
            return;
        }
        //计算数据
        道具种类 类型 = 字典.道具[ID].道具种类;
        // Weapons change count in both directions. Active items spawn one prefab per call without
        // reading count. Passive items spawn and track a prefab on first gain and message it
        // afterwards, while chips and other kinds do nothing.
        switch (类型)
        {
            //当道具类型是武器
            case 道具种类.炮台:
                //添加武器类型道具
                if (count > 0)
                {
                    获取武器(ID, count);
                }
                //减少武器类型道具
                else if (count < 0)
                {
                    减少武器(ID, count);
                }
                //数据验证
                验证系统.验证武器(ID, count);
                break;

            case 道具种类.主动道具:
                // Loads the prefab from the path stored for the item under Resources and passes
                // the ID through 创建道具.
                Transform 主动道具 = Instantiate(Resources.Load(字典.道具[ID].地址, typeof(Transform))) as Transform;
                //生成主动道具并且传递ID过去
                主动道具.SendMessage("创建道具", ID);
                break;

            case 道具种类.被动道具:
                if (count > 0)
                {
                    if (!玩家道具.ContainsKey(ID))
                    {
                        // A first gain records the count, reports it for validation and spawns the
                        // single tracked instance for this ID.
                        玩家道具.Add(ID, count);

                        //数据验证
                        验证系统.验证道具(ID, count);
                        //生成被动道具
                        Transform 被动道具 = Instantiate(Resources.Load(字典.道具[ID].地址, typeof(Transform))) as Transform;
                        被动道具.SendMessage("创建道具", ID);
                        //添加到追踪
                        被动道具追踪.Add(ID, 被动道具);
                    }
                    else
                    {
                        玩家道具[ID] += count;
                        验证系统.验证道具(ID, count);
                        // Later changes reuse that instance, which may ignore 刷新道具数量.
                        被动道具追踪[ID].SendMessage("刷新道具数量", SendMessageOptions.DontRequireReceiver);
                    }
                }
                else if (count < 0)
                {
                    // Removing an item the player does not hold is ignored.
                    if (玩家道具.ContainsKey(ID))
                    {
                        玩家道具[ID] += count;
                        //数据验证
                        验证系统.验证道具(ID, count);

                        被动道具追踪[ID].SendMessage("刷新道具数量", SendMessageOptions.DontRequireReceiver);
                        //当数量小于0删除该ID
                        if (玩家道具[ID] <= 0)
                        {
                            // At zero or below, both the count and the tracking entry are removed,
                            // so a later gain spawns a new instance.
                            玩家道具.Remove(ID);
                            被动道具追踪.Remove(ID);
                        }
                    }
                }
                break;

            case 道具种类.芯片:
                break;

            default: break;
        }
    }//道具数量改变

}
