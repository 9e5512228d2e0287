/*
 * A summon skill that works only from a player weapon slot. Start builds the summon helper from
 * 召唤目标, 发射器 and 阵营, and removes this component if the parent is not a 武器槽 of type 玩家. Otherwise it
 * sets up the 其他 skill button in charge mode. Each use runs 召唤_全部 as a coroutine, and destroying
 * the component hides the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class 技能_召唤无人机 : 技能基础
{
    [SerializeField]
    private int 技能消耗=1000;
    [SerializeField]
    private float 冷却时间 = 10;
    [SerializeField]
    private int 最大充能 = 1;
    [SerializeField]
    private float 充能时间 = 30;

    [SerializeField]
    private 阵营 阵营;

    [SerializeField]
    private Transform 发射器;

    [SerializeField]
    private Transform[] 召唤目标;
    private 攻击方式_召唤 召唤;

    private float 攻击速度 = 1;

    private bool 启用;

    void Start()
    {
        if (!发射器) 发射器 = transform;

        召唤 = new 攻击方式_召唤(召唤目标,发射器,阵营);

        //判定武器槽
        Transform 武器槽 = transform.parent;
        // Requires a parent transform; the component removes itself when that parent has no 武器槽 or
        // a non-player one.
        if (!武器槽.GetComponent<武器槽>()) { 取消(); return; }
        if (武器槽.GetComponent<武器槽>().类型 != global::武器槽.武器槽类型.玩家) { 取消(); return; }

        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_充能模式(transform,技能图片,冷却时间,最大充能,充能时间,技能消耗);
    }

    private void 取消()
    {
        Destroy(gameObject.GetComponent<技能_召唤无人机>());
    }

    void Update()
    { }
    #region 技能接口
    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.其他).GetComponent<技能按钮>();
    }
    public override void 使用技能()
    {
        技能效果();
    }
    #endregion
    #region 技能私有功能

    private void 技能效果()
    {
        StartCoroutine(召唤.召唤_全部());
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
