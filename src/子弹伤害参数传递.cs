/*
 * Tags this object by faction, scales the damage and passes the resulting parameters on to 传递目标.
 */
using UnityEngine;

public class 子弹伤害参数传递 : MonoBehaviour
{
    [SerializeField] Transform 传递目标;
    /// <summary>
    /// 子弹的伤害倍数
    /// </summary>
    [SerializeField] float 伤害倍数 = 1;
    [SerializeField] int 伤害增加;
    private 伤害参数类 伤害参数;
    public void 设置子弹伤害(伤害参数类 伤害参数)
    {
        this.伤害参数 = 伤害参数;
        switch (伤害参数.阵营)
        {
            case 阵营.玩家:
                transform.tag = "友方子弹";
                break;
            case 阵营.敌人:
                transform.tag = "敌人子弹";
                break;
        }
        伤害参数 = new 伤害参数类(伤害参数);
        // The (int) cast truncates: 伤害 10 with 倍数 1.25 and 增加 0 gives 12. The stored field keeps
        // the incoming object.
        伤害参数.伤害 = (int)(伤害参数.伤害 * 伤害倍数 + 伤害增加);
        if(传递目标)
        传递目标.SendMessage("设置子弹伤害", 伤害参数, SendMessageOptions.DontRequireReceiver);
    }
}
