/*
 * Player-only skill that fires a 攻击方式_连射 volley of 子弹 and pauses the turret meanwhile. Start
 * removes this component unless the parent is a player 武器槽, then builds the damage data and volley
 * and registers on the shared 其他 button in cooldown mode. 使用技能 starts the volley coroutine, and
 * OnDestroy hides the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class 技能_导弹发射器 : 技能基础
{
    [SerializeField]
    private int 技能消耗 = 100;
    [SerializeField]
    private float 冷却时间 = 10;

    [SerializeField]
    private int 伤害;
    [SerializeField]
    private 伤害参数类型 类型;
    [SerializeField]
    private Transform 子弹;

    private 伤害参数类 伤害参数;
    private 攻击方式_连射 连射;

    private float 攻击速度 = 1;

    private bool 启用;

    private 炮台基础 炮台;

    /// <summary>
    /// Needs a parent and a 炮台基础 on this object. Damage always comes from 阵营.Player.
    /// </summary>
    void Start()
    {
        //判定武器槽
        Transform 武器槽 = transform.parent;
        // A cancelled component never sets 技能脚本, so its OnDestroy leaves the button alone.
        if (!武器槽.GetComponent<武器槽>()) { 取消(); return; }
        if (武器槽.GetComponent<武器槽>().类型 != global::武器槽.武器槽类型.玩家) { 取消(); return; }

        伤害参数 = new 伤害参数类(伤害,类型,transform,玩家状态.Player,null,阵营.Player);
        连射 = new 攻击方式_连射(子弹, 1, 1, 1, ref 启用, ref 攻击速度, 伤害参数);
        炮台 = GetComponent<炮台基础>();


        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_冷却模式(transform, 技能图片, 冷却时间, 技能消耗);
    }

    private void 取消()
    {
        Destroy(gameObject.GetComponent<技能_导弹发射器>());
    }

    void Update()
    { }
    #region 技能接口
    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.其他).GetComponent<技能按钮>();
    }
    /// <summary>
    /// 炮台 stays off until 冷却完毕 runs, 冷却时间 seconds later.
    /// </summary>
    public override void 使用技能()
    {
        炮台.启用 = false;
        技能效果();
        // Invoke finds 冷却完毕 by name, so renaming that method stops 炮台 from being switched back on.
        Invoke("冷却完毕",冷却时间);
    }
    #endregion
    #region 技能私有功能

    private void 技能效果()
    {
        // The coroutine runs on this component, so removing the component stops the volley.
        StartCoroutine(连射.连发弹幕());
    }
    private void 冷却完毕()
    {
        炮台.启用 = true;
    }
    private void OnDestroy()
    {
        if (技能脚本)
        {
            技能脚本.transform.gameObject.SetActive(false);
        }
    }


    #endregion
}
