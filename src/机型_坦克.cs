/*
 * Skill for the tank model. It registers a charge-mode skill button and makes the player's
 * Rigidbody kinematic. On use it plays the cannon animation and sends 攻击 to the cannon launcher,
 * then clears the animation flag after one second.
 */
using System.Collections;
using UnityEngine;

public class 机型_坦克 : 技能基础
{
    [SerializeField]
    int 技能消耗 = 100;

    private void Start()
    {
        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_充能模式(transform, 技能图片, 1f, 3, 3f, 技能消耗);

        玩家状态.Player.GetComponent<Rigidbody>().isKinematic = true;
        // Runs at the interval 游戏设置.属性刷新频率, starting at once.
        InvokeRepeating("提升玩家属性", 0, 游戏设置.属性刷新频率);
    }

    /// <summary>
    /// 每帧加成
    /// </summary>
    void 提升玩家属性()
    {

    }

    /**********************************/

    private void Update()
    {
    }

    /***********************************************/

    /// <summary>
    /// 获取技能按键脚本
    /// </summary>
    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.机型技能一).GetComponent<技能按钮>();
    }

    public override void 使用技能()
    {
        StartCoroutine(技能_火炮());
    }

    /// <summary>
    /// 技能
    /// </summary>
    /// <returns></returns>
    IEnumerator 技能_火炮()
    {
        anim.SetBool("攻击_火炮", true);
        // DontRequireReceiver keeps the call silent if the launcher has no 攻击 method.
        火炮发射器.SendMessage("攻击", SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(1);

        anim.SetBool("攻击_火炮", false);
        yield return null;
    }

    [SerializeField]
    Animator anim;
    [SerializeField]
    Transform 火炮发射器;
}
