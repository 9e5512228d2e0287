/*
 * Holds an enemy's health, combat stats and sounds, and handles damage, healing and death. Start
 * scales health and speed by the player's difficulty level and then recomputes the stats
 * periodically from a fresh 敌人属性加成类 each time. Slows and control effects therefore last only until
 * the next recompute unless they are applied again. Damage passes through 生命变化, which scales it
 * and raises an event, then through 生命变化_最终, which applies it and runs the death sequence when
 * health falls to 0 or below.
 */
using UnityEngine;

public class 敌人属性 : MonoBehaviour
{
    [SerializeField]
    private bool 是否返回事件 = true;
    [SerializeField]
    public int 生命 = 100;
    [SerializeField]
    private float 基础攻击力 = 1;
    [SerializeField]
    private float 基础移速 = 1;
    [SerializeField]
    private float 基础攻击速度 = 1;
    [SerializeField]
    private int 材料数 = 100;
    [SerializeField]
    private float 成长移速 = 0.1f;
    [SerializeField]
    public 图标显示类型 图标类型;
    [SerializeField]
    public Sprite 图标;
    [HideInInspector]
    public float 移速 = 1;
    [HideInInspector]
    public float 攻击力 = 1;
    [HideInInspector]
    public float 攻击速度 = 1;
    [SerializeField]
    public 敌人种类_结构 结构;
    [SerializeField]
    private 播放音效 播放音效;
    [SerializeField]
    private AudioClip[] 受伤音效;
    [SerializeField]
    private AudioClip[] 死亡音效;
    [SerializeField]
    public bool 是否免疫减速;
    [SerializeField]
    public bool 是否免疫控制;
    [SerializeField]
    public int 防御;
    [HideInInspector]
    public bool 是否自由移动 = true;

    [HideInInspector]
    public int 最大生命 = 0;

    [HideInInspector]
    public 敌人属性加成类 属性加成;

    public void 被控制()
    {
        属性加成.是否自由移动 = false;
    }
    /// <summary>
    /// 幅度 is a fraction: 0.3 makes the speed factor 0.7. Values above 1 make the speed negative,
    /// and 计算属性 clamps it to 0.
    /// </summary>
    public void 减速(float 幅度)
    {
        if (!是否免疫减速)
        {
            属性加成.移速加成_总百分比 -= 幅度;
        }
    }

    /// <summary>
    /// The hit sound plays only for positive damage, but the death check runs on every call.
    /// </summary>
    public void 生命变化_最终(伤害参数类 伤害参数)
    {
        int 伤害 = 伤害参数.伤害;
        伤害参数类型 类型 = 伤害参数.类型;

        伤害 = 伤害计算.计算(伤害, 结构, 类型);
        伤害显示_生成.生成(伤害, 类型, transform.position);
        生命 += -伤害;
        if (伤害 > 0)
        {
            if (播放音效 != null)
            {
                if (受伤音效.Length != 0)
                {
                    播放音效.播放(受伤音效[Random.Range(0, 受伤音效.Length)]);
                }
            }
        }
        if (生命 <= 0)
        {
            if (是否返回事件)
            {
                触发事件.执行事件(new 事件_敌人死亡类(transform));
            }
            敌人结束();
        }
    }
    /// <summary>
    /// Copies the parameter so the caller's object is not changed, then scales it by the player's
    /// attack bonus. Example: 50 at 1.2 gives 60, with fractions dropped. Hits on an enemy already
    /// at 0 health are ignored.
    /// </summary>
    public void 生命变化(伤害参数类 伤害参数)
    {
        伤害参数 = new 伤害参数类(伤害参数);
        伤害参数.伤害 = (int)(伤害参数.伤害 * 玩家状态.攻击力加成);
        if (生命 <= 0)
        {
            return;
        }
        伤害参数.目标 = transform;
        if (是否返回事件)
        {
            触发事件.执行事件(new 事件_攻击判定成功类(transform, 伤害参数));
        }
        生命变化_最终(伤害参数);
    }
    /// <summary>
    /// The heal is shown as negative damage, and health is not capped at 最大生命.
    /// </summary>
    public void 生命回复(int val)
    {
        生命 += val;
        伤害显示_生成.生成(-val, 伤害参数类型.物理伤害, transform.position);
    }
    /// <summary>
    /// Broadcasts 掉落 and 敌人死亡 to every component on this object, such as 敌人死亡后. The death effect is
    /// unparented first so the Destroy below does not remove it.
    /// </summary>
    private void 敌人结束()
    {
        玩家状态.材料变化(材料数 * 2);
        //有死亡音效
        if (播放音效 != null)
        {
            if (死亡音效.Length != 0)
            {
                播放音效.播放(死亡音效[Random.Range(0, 死亡音效.Length)]);
            }
        }
        transform.SendMessage("掉落", SendMessageOptions.DontRequireReceiver);
        if (transform.Find("死亡特效"))
        {
            Transform 特效 = transform.Find("死亡特效");
            特效.gameObject.SetActive(true);
            特效.SetParent(null);
        }
        transform.SendMessage("敌人死亡", SendMessageOptions.DontRequireReceiver);
        Destroy(gameObject);
    }
    private void 掉落材料(int val)
    {
        string 掉落材料 = "";
        if (掉落材料 == "")
        {
            return;
        }
        for (int i = 0; i < val; i++)
        {
            Instantiate(Resources.Load(掉落材料) as Transform).position = transform.position;
        }
    }
    protected void Start()
    {
        if (transform.tag != "友方")
        {
            // Adds 10% per difficulty level. Example: 100 health at level 3 becomes 130. Speed
            // grows by 成长移速 per level, so 1 at 0.1 becomes 1.3.
            生命 += (int)(生命 * 0.1f * (int)玩家状态.困难等级);
            最大生命 = 生命;

            基础移速 += 基础移速 * 成长移速 * (int)玩家状态.困难等级;
        }
        属性加成 = new 敌人属性加成类();
        // Recompute interval in seconds, starting at once.
        InvokeRepeating("计算属性", 0, 游戏设置.属性刷新频率);
        if (图标类型 != 图标显示类型.不显示)
        {
            gameObject.AddComponent<生物图标显示>();
        }
        InvokeRepeating("强制2D", 0, 0.5f);
    }
    public void 开启图标(Sprite 图标, 图标显示类型 类型)
    {
        this.图标类型 = 类型;
        this.图标 = 图标;
        gameObject.AddComponent<生物图标显示>();
    }
    private void 强制2D()
    {
        物体相关处理.强制2D(transform);
    }
    private void 计算属性()
    {
        攻击力 = 属性加成.计算_攻击力(基础攻击力);
        移速 = 属性加成.计算_移速(基础移速);
        if (移速 < 0)
        {
            移速 = 0;
        }
        攻击速度 = 属性加成.计算_攻击速度(基础攻击速度);
        是否自由移动 = 属性加成.是否自由移动;
        // Reset after reading, so an effect has to be applied again within each interval.
        属性加成 = new 敌人属性加成类();
    }
}
