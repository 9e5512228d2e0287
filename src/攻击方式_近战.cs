using UnityEngine;

/// <summary>
/// A melee or blast hit: the same faction and tag rules as 子弹属性.判断攻击(Transform, float), with the
/// push directed away from the damage's source (来源, or 发射器 once 来源 is gone).
/// </summary>
public class 攻击方式_近战
{
    private 伤害参数类 伤害参数;
    private float 推力;

    public 攻击方式_近战(伤害参数类 伤害参数, float 推力)
    {
        this.伤害参数 = 伤害参数;
        this.推力 = 推力;
    }

    public void 攻击(Transform 目标)
    {
        // Every faction hits buildings; shields take damage but no push.
        if (目标.tag == "建筑")
        {
            目标.SendMessage("生命变化", 伤害参数, SendMessageOptions.DontRequireReceiver);
            return;
        }
        if (伤害参数.阵营 == 阵营.Player)
        {
            if (目标.tag == "敌人")
            {
                目标.SendMessage("生命变化", 伤害参数, SendMessageOptions.DontRequireReceiver);
                推力计算(目标);
            }
            else if (目标.tag == "敌人护盾")
            {
                目标.SendMessage("生命变化", 伤害参数, SendMessageOptions.DontRequireReceiver);
            }
        }
        if (伤害参数.阵营 == 阵营.敌人)
        {
            if (目标.tag == "Player")
            {
                玩家状态.生命变化(伤害参数);
                推力计算(目标);
            }
            else if (目标.tag == "友方")
            {
                目标.SendMessage("生命变化", 伤害参数, SendMessageOptions.DontRequireReceiver);
                推力计算(目标);
            }
            else if (目标.tag == "友方护盾")
            {
                目标.SendMessage("生命变化", 伤害参数, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    private void 推力计算(Transform 目标)
    {
        // A non-zero push needs a Rigidbody on the target.
        if (推力 == 0) return;
        Transform 源 = 伤害参数.来源 ? 伤害参数.来源 : 伤害参数.发射器;
        Vector3 方向 = (目标.position - 源.position).normalized;
        目标.GetComponent<Rigidbody>().velocity += 方向 * 推力;
    }
}
