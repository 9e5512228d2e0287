/*
 * A melee hitbox that damages through 判断攻击 with push and may attach a buff. OnEnable runs on each
 * activation and falls back to damage parameters built from its own fields. It then opens the
 * collider according to 方式 and clears the last-hit memory every 0.1 seconds. 攻击的物体 keeps one
 * target from being hit twice in quick succession.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 近战伤害 : 子弹属性
{

    [Range(0, 1)]
    [SerializeField]
    private float 附加几率 = 1;

    [SerializeField]
    private float 推力;

    [UnityEngine.SerializeField]
    private Transform Buff附加;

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

    private Collider coll;

    private Transform 攻击的物体;
    void _Start()
    {
        coll = transform.GetComponent<Collider>();

        if (伤害参数 == null)
            设置子弹伤害(new 伤害参数类(伤害, 类型, transform, 玩家状态.Player, null, 阵营));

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
        InvokeRepeating("清除", 0, 0.1f);
    }
    /// <summary>
    /// Coroutines stop when the object is deactivated, so the trigger mode is restarted here on
    /// every activation.
    /// </summary>
    private void OnEnable()
    {
        coll = transform.GetComponent<Collider>();

        if (伤害参数 == null)
            设置子弹伤害(new 伤害参数类(伤害, 类型, transform, 玩家状态.Player, null, 阵营));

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
        // Invokes outlive deactivation, so the one from an earlier activation is cancelled first.
        CancelInvoke("清除");
        InvokeRepeating("清除", 0, 0.1f);
    }
    private void 清除()
    {
        攻击的物体 = null;
    }

    private void OnTriggerEnter(Collider other)
    {
        // A repeat entry by the last-hit target within a clearing window is skipped, and the
        // memory is reset so its next entry counts.
        if (other.transform == 攻击的物体)
        {
            攻击的物体 = null;
            return;
        }

        if (判断攻击(other.transform, 推力))
        {
            攻击的物体 = other.transform;
            // With 附加几率 0.25, roughly a quarter of successful hits attach a buff.
            if (Buff附加 && Random.Range(0f, 1f) < 附加几率)
            {
                Buff基础.生成Buff(攻击的物体, Buff附加);
            }
        }
    }

    #region 方式

    IEnumerator 触发器频闪()
    {
        // One cycle is 0.1 s open plus 触发器动态开关频率 closed, e.g. 0.4 gives a hit window every 0.5 s;
        // the last-hit memory is cleared each cycle.
        while (true)
        {
            coll.enabled = true;
            yield return new WaitForSeconds(0.1f);
            coll.enabled = false;
            攻击的物体 = null;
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
