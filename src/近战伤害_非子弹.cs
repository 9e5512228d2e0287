/*
 * A melee hitbox like 近战伤害 but without hit memory or buffs: every trigger entry goes to 判断攻击 with
 * 推力. The default damage parameters, and any passed to its own 设置子弹伤害, are stored without the base
 * class's tagging, so the object's tag stays as it is.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 近战伤害_非子弹 : 子弹属性
{
    public enum 触发方式 { 一直开, 开后一直关, 频闪 }
    [SerializeField]
    private 触发方式 方式;

    [SerializeField]
    private float 触发器动态开关频率;

    [SerializeField]
    private 阵营 阵营;

    [SerializeField]
    private int 伤害;
    [SerializeField]
    private 伤害参数类型 类型;

    [SerializeField]
    private float 推力;

    private Collider coll;

    /// <summary>
    /// Start runs once, so the strobe or one-shot coroutine is not restarted after a deactivation.
    /// </summary>
    private void Start()
    {
        coll = transform.GetComponent<Collider>();
        if (伤害参数 == null)
            伤害参数 = new 伤害参数类(伤害, 类型, transform, 玩家状态.Player, null, 阵营);


        switch (方式)
        {
            case 触发方式.一直开:
                coll.enabled = true;
                break;
            case 触发方式.开后一直关:
                StartCoroutine(触发器开一次());
                break;
            case 触发方式.频闪:
                StartCoroutine(触发器频闪());
                break;
            default:
                break;
        }
    }
    public void 设置子弹伤害(伤害参数类 参数)
    {
        伤害参数 = 参数;
    }
    private void OnTriggerEnter(Collider other)
    {
        判断攻击(other.transform, 推力);
    }
    #region 方式
    IEnumerator 触发器频闪()
    {
        while (true)
        {
            // Same strobe timing as 近战伤害: 0.1 s open, then 触发器动态开关频率 closed.
            coll.enabled = true;
            yield return new WaitForSeconds(0.1f);
            coll.enabled = false;
            yield return new WaitForSeconds(触发器动态开关频率);
        }
    }
    IEnumerator 触发器开一次()
    {
        coll.enabled = true;
        yield return new WaitForSeconds(0.1f);
        coll.enabled = false;
        yield return null;
    }
    #endregion
}
