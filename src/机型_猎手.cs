/*
 * Missile skill for the hunter model: each use fires every launcher in turn, twice over, via
 * SendMessage.
 */
using System.Collections;
using UnityEngine;

public class 机型_猎手 : 技能基础
{
    [SerializeField]
    Transform[] 导弹发射器;

    [SerializeField]
    int 技能消耗 = 80;

    private void Start()
    {
        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_充能模式(transform, 技能图片, 1f, 5, 4f, 技能消耗);
        // Makes the player's Rigidbody kinematic.
        玩家状态.Player.GetComponent<Rigidbody>().isKinematic = true;
    }

    private void Update()
    {
    }

    /// <summary>
    /// 获取技能按键脚本
    /// </summary>
    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.机型技能一).GetComponent<技能按钮>();
    }

    public override void 使用技能()
    {
        StartCoroutine(发射导弹());
    }

    IEnumerator 发射导弹()
    {
        // Two volleys; launchers fire 0.1 s apart, with a 0.3 s pause after each volley, so 4
        // launchers give 8 shots over 2 × (0.4 + 0.3) = 1.4 s.
        for (int c = 0; c < 2; c++)
        {
            for (int i = 0; i < 导弹发射器.Length; i++)
            {
                导弹发射器[i].SendMessage("攻击", SendMessageOptions.DontRequireReceiver);
                yield return new WaitForSeconds(0.1f);
            }
            yield return new WaitForSeconds(0.3f);
        }
        yield return null;
    }
}
