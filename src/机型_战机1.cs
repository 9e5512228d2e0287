/*
 * Blink-style skill for the 战机1 model. Each use adds a velocity impulse along the player's up axis
 * and spawns an active copy of the first effect. A coroutine also teleports the player forward
 * while blocking 操作's movement.
 */
using System.Collections;
using UnityEngine;

public class 机型_战机1 : 技能基础
{
    [SerializeField]
    Transform 闪现阶段一;
    [SerializeField]
    Transform 闪现阶段二;

    Transform player;

    Rigidbody rig;
    [SerializeField]
    int 技能消耗 = 100;

    private void Start()
    {
        player = 玩家状态.Player;
        rig = player.GetComponent<Rigidbody>();

        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_充能模式(transform, 技能图片, 0.5f, 3, 13f, 技能消耗);
    }

    private void Update()
    {

    }

    public override void 使用技能()
    {
        // The impulse grows with speed: a 移动速度 of 8 gives 15 + 4 = 19, added to the current
        // velocity.
        rig.velocity += player.up * (15f + 玩家状态.移动速度 * 0.5f);
        Instantiate(闪现阶段一, 闪现阶段一.position, 闪现阶段一.rotation).gameObject.SetActive(true);
    }

    /// <summary>
    /// 获取技能按键脚本
    /// </summary>
    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.机型技能一).GetComponent<技能按钮>();
    }

    IEnumerator 闪现()
    {
        Instantiate(闪现阶段一, 闪现阶段一.position, 闪现阶段一.rotation).gameObject.SetActive(true);
        // Blocks 操作.移动 for the 0.2 seconds of the blink; the decrement below releases it.
        操作.是否移动 += 1;
        yield return new WaitForSeconds(0.1f);
        // Jumps forward by 移动速度 world units in one step.
        player.position += player.up * 玩家状态.移动速度;
        Instantiate(闪现阶段二, 闪现阶段二.position, 闪现阶段二.rotation).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        操作.是否移动 -= 1;
        yield return null;
    }
}
