/*
 * Attaches itself to 伤害参数.目标, damages that target repeatedly, then destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 持续伤害 : MonoBehaviour
{
    private 伤害参数类 伤害参数;

    public void 伤害(伤害参数类 伤害参数, float 持续时间, float 伤害频率)
    {
        this.伤害参数 = 伤害参数;
        transform.SetParent(伤害参数.目标);
        transform.localPosition = Vector3.zero;

        StartCoroutine(开始(伤害参数.伤害, 伤害参数.类型,伤害参数.目标, 持续时间, 伤害频率));
    }

    IEnumerator 开始(int 伤害, 伤害参数类型 类型, Transform 目标, float 持续时间, float 伤害频率)
    {
        float buff时间 = 0;
        // Hits at 0, 伤害频率, 2×伤害频率 and so on while the total stays within 持续时间: 持续时间 3 with 伤害频率 1
        // gives four hits. A target tagged neither 敌人 nor Player ends the loop at once.
        while (buff时间 <= 持续时间)
        {
            if (目标.tag == "敌人") 目标.GetComponent<敌人属性>().生命变化(伤害参数);
            else if (目标.tag == "Player") 玩家状态.生命变化(伤害参数);
            else break;

            yield return new WaitForSeconds(伤害频率);
            buff时间 += 伤害频率;
        }
        Destroy(gameObject);
        yield return null;
    }

}
