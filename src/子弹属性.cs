/*
 * Holds a bullet's or creature's damage parameters and decides what it may hit. 设置子弹伤害 stores the
 * parameters and tags the object by camp and 物体类型; the 判断攻击 overloads then compare the stored camp
 * with the target's tag. Any camp can hit a building. Player-camp objects hit enemies, and
 * enemy-camp objects hit the player and allies.
 */
using UnityEngine;

public class 子弹属性 : MonoBehaviour
{
    public enum 物体类型 { 子弹, 生物 }
    public 物体类型 _物体类型;

    [HideInInspector]
    public 伤害参数类 伤害参数;

    public void 设置子弹伤害(伤害参数类 伤害参数)
    {
        this.伤害参数 = 伤害参数;
        // Camps other than Player and 敌人 leave the tag unchanged.
        switch (伤害参数.阵营)
        {
            case 阵营.Player:
                if (_物体类型 == 物体类型.子弹) transform.tag = "友方子弹";
                if (_物体类型 == 物体类型.生物) transform.tag = "友方";
                break;
            case 阵营.敌人:
                if (_物体类型 == 物体类型.子弹) transform.tag = "敌人子弹";
                if (_物体类型 == 物体类型.生物) transform.tag = "敌人";
                break;
            default:
                break;
        }
    }

    #region 判断攻击
    /// <summary>
    /// Check only: returns the target when it may be hit, sends no damage and ignores shield tags.
    /// </summary>
    public Transform 判断攻击(Transform 目标)
    {
        if (伤害参数 == null) return null;
        if (目标.tag == "建筑") return 目标;

        if (伤害参数.阵营 == 阵营.Player && 目标.tag == "敌人") return 目标;
        if (伤害参数.阵营 == 阵营.敌人)
        {
            if (目标.tag == "Player") return 目标;
            if (目标.tag == "友方") return 目标;
        }
        return null;
    }
    public bool 判断攻击(Transform 目标, float 推力 = 0)
    {
        if (伤害参数 == null) return false;
        if (目标.tag == "建筑")
        {
            目标.SendMessage("生命变化", 伤害参数, SendMessageOptions.DontRequireReceiver);
            return true;
        }

        if (伤害参数.阵营 == 阵营.Player)
        {
            if (目标.tag == "敌人")
            {
                目标.SendMessage("生命变化", 伤害参数, SendMessageOptions.DontRequireReceiver);
                推力计算(目标, 推力);
                return true;
            }
            if (目标.tag == "敌人护盾")
            {
                目标.SendMessage("生命变化", 伤害参数, SendMessageOptions.DontRequireReceiver);
                return true;
            }
        }
        if (伤害参数.阵营 == 阵营.敌人)
        {
            if (目标.tag == "Player")
            {
                // The player is damaged through the static 玩家状态 call instead of a message.
                玩家状态.生命变化(伤害参数);
                推力计算(目标, 推力);
                return true;
            }
            if (目标.tag == "友方")
            {
                目标.SendMessage("生命变化", 伤害参数, SendMessageOptions.DontRequireReceiver);
                推力计算(目标, 推力);
                return true;
            }
            if (目标.tag == "友方护盾")
            {
                目标.SendMessage("生命变化", 伤害参数, SendMessageOptions.DontRequireReceiver);
                return true;
            }
        }

        return false;
    }

    private void 推力计算(Transform 目标, float 推力)
    {
        if (推力 == 0) return;
        // Points from the target to this object and is negated below, so the target is pushed
        // away. With the bullet at (0,0,0), the target at (3,0,4) and 推力 5, vect is (-0.6,0,-0.8)
        // and (3,0,4) is added to the velocity. A non-zero 推力 needs a Rigidbody on the target.
        var vect = (transform.position - 目标.transform.position).normalized;

        目标.GetComponent<Rigidbody>().velocity += -vect * 推力;
    }
    #endregion

}
