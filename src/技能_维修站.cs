/*
 * A cooldown skill that briefly opens a detection trigger and buffs whatever enters it. Each use
 * enables 检测范围 for 0.1 seconds and spawns a copy of 技能特效 at this object. OnTriggerEnter compares
 * the entering collider's tag with each 寻敌标签 name and passes matches to Buff基础.生成Buff.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 技能_维修站 : 技能基础
{
    [SerializeField]
    private int 技能消耗=1000;
    [SerializeField]
    private float 技能冷却=30;

    [SerializeField]
    private Transform buff;

    [SerializeField]
    private GameObject 技能特效;
    [SerializeField]
    private Collider 检测范围;


    [SerializeField]
    private 寻敌标签[] tag;

    void Start ()
    {
        技能脚本 = get技能脚本();
        技能脚本.设置技能初始化_冷却模式(transform, 技能图片, 技能冷却, 技能消耗);

    }

    #region 技能接口
    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.其他).GetComponent<技能按钮>();
    }
    public override void 使用技能()
    {
        StartCoroutine(检测());
    }

    #endregion
    #region 技能私有功能
    IEnumerator 检测()
    {
        检测范围.enabled = true;
        var 特效 = Instantiate(技能特效.transform);
        特效.SetParent(transform);
        特效.position = transform.position;
        特效.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.1f);
        检测范围.enabled = false;

        yield return null;
    }
    private void OnTriggerEnter(Collider other)
    {
        foreach (var item in tag)
        {
            // Matching is by enum name, so an entry listed twice gives the same target two buffs.
            if (other.tag == item.ToString()) 生成buff(other.transform);
        }
    }

    private void 生成buff(Transform val)
    {
        Buff基础.生成Buff(val, buff);
    }
    #endregion
}
