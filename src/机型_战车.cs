/*
 * Heal skill for the vehicle model: on use it shows an effect and restores a share of max life in
 * equal ticks spread over the skill duration.
 */
using UnityEngine;
using System.Collections;

public class 机型_战车 : 技能基础
{
    [SerializeField]
    float 回复最大血量 = 0.5f;
    [SerializeField]
    float 技能持续时间 = 10;
    [SerializeField]
    int 治疗次数 = 20;
    [SerializeField]
    int 技能消耗 = 500;

    [SerializeField]
    GameObject 技能特效;

    Transform player;

    private void Start()
    {
        player = 玩家状态.Player;

        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_冷却模式(transform, 技能图片, 20, 技能消耗);
    }

    private void Update()
    {
    }
    public override void 使用技能()
    {
        StartCoroutine(技能效果());
    }


    IEnumerator 技能效果()
    {
        技能特效.SetActive(true);
        // The defaults give 10 / 20 = 0.5 s between ticks.
        float 间隔 = 技能持续时间 / 治疗次数;
        for (int i = 0; i < 治疗次数; i ++)
        {
            // Each tick restores 最大生命 × 0.5 / 20, e.g. 25 of 1000, so 500 in total; max life is
            // read again on every tick.
            玩家状态.回复_生命((int)(玩家状态.最大生命 * 回复最大血量 / 治疗次数));
            yield return new WaitForSeconds(间隔);
        }
        技能特效.SetActive(false);
    }

    /// <summary>
    /// 获取技能按键脚本
    /// </summary>
    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.机型技能一).GetComponent<技能按钮>();
    }
}
