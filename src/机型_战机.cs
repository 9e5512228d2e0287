/*
 * Toggle skill for the fighter model: each use switches a boost on or off, shows the effect and
 * locks rotation in 操作 while the boost is on. Update eases a dash speed toward 10 when on and back
 * to 0 when off, and pushes the player along its up axis on top of 操作's own movement.
 */
using UnityEngine;

public class 机型_战机 : 技能基础
{
    float 最高冲刺速度 = 10;
    [SerializeField]
    int 技能消耗 = 20;
    [SerializeField]
    int 持续消耗 = 20;
    [SerializeField]
    GameObject 技能特效;

    Transform player;

    bool 是否开启技能 = false;

    float 当前冲刺速度;

    private void Start()
    {
        player = 玩家状态.Player;

        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_持续模式模式(transform, 技能图片, 20, 技能消耗, 持续消耗);
    }

    /***********************/

    private void Update()
    {
        if (是否开启技能)
        {
            当前冲刺速度 = Mathf.Lerp(当前冲刺速度, 最高冲刺速度, 0.1f * Time.deltaTime * 游戏设置.标准帧率);
        }
        else
        {
            // Below 0.1 the Lerp would only approach 0 asymptotically, so the speed snaps to 0 and
            // the move step below stops.
            if (当前冲刺速度 > 0.1f)
            {
                当前冲刺速度 = Mathf.Lerp(当前冲刺速度, 0, 0.1f * Time.deltaTime * 游戏设置.标准帧率);
            }
            else
            {
                当前冲刺速度 = 0;
            }
        }

        if (当前冲刺速度 > 0)
        {
            player.position += player.up * (当前冲刺速度 + 玩家状态.移动速度) * Time.deltaTime;
        }

    }

    /***********************************************/
    public override void 使用技能()
    {
        // Starting at 20% of the top speed (2) gives an immediate push instead of easing up from
        // 0.
        if (!是否开启技能) { 当前冲刺速度 = 最高冲刺速度 * 0.2f; }
        是否开启技能 = !是否开启技能;
        技能特效.SetActive(是否开启技能);
        if (是否开启技能)
        {
            // The paired increment and decrement keep 操作.是否旋转 balanced across toggles.
            操作.是否旋转 += 1;
        }
        else
        {
            操作.是否旋转 -= 1;
        }
    }

    /// <summary>
    /// 获取技能按键脚本
    /// </summary>
    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.机型技能一).GetComponent<技能按钮>();
    }
}
