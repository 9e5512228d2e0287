/*
 * An explosion hitbox: 设置子弹伤害 builds a 攻击方式_近战, turns the collider off after 0.3 seconds and
 * destroys the object after 1; each trigger entry goes to that attack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 爆炸伤害 : 子弹属性
{
    private 攻击方式_近战 近战;

    [SerializeField]
    private float 推力 = 5;

    public void 设置子弹伤害(伤害参数类 伤害参数)
    {
        this.伤害参数 = 伤害参数;
        近战 = new 攻击方式_近战(伤害参数, 推力);

        Destroy(gameObject, 1);
        StartCoroutine(关闭检测());
    }
    IEnumerator 关闭检测()
    {
        yield return new WaitForSeconds(0.3f);
        GetComponent<Collider>().enabled = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        近战.攻击(other.transform);
    }

}
