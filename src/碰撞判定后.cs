/*
 * Spawns a copy of 物体 when a trigger passes 判断攻击, at either this object's position or the hit
 * object's position. In 只一次 mode the first spawn clears 启用 so later hits are ignored. In 每次判断成功
 * mode every qualifying hit spawns a copy.
 */
using UnityEngine;

public class 碰撞判定后 : 子弹属性
{

    protected bool 启用 = true;
    [SerializeField] private 生成方式类型 生成方式;
    [SerializeField] private 生成位置类型 生成位置;
    [SerializeField] private Transform 物体;
    private enum 生成位置类型
    {
        在当前物体生成,
        在碰撞点生成
    }
    private enum 生成方式类型
    {
        只一次,
        每次判断成功
    }
    // Use this for initialization
    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (启用)
        {
            Transform 目标 = 判断攻击(other.transform);
            if (目标 != null) 处理(目标);
        }
    }
    private void 处理(Transform 目标)
    {
        if (目标 == null) return;
        Vector3 pos = Vector3.zero;
        switch (生成位置)
        {
            case 生成位置类型.在当前物体生成:
                pos = transform.position;
                break;

            case 生成位置类型.在碰撞点生成:
                pos = 目标.position;
                break;
        }
        switch (生成方式)
        {
            case 生成方式类型.只一次:
                生成(pos);
                启用 = false;
                break;

            case 生成方式类型.每次判断成功:
                生成(pos);
                break;
        }
    }
    private void 生成(Vector3 pos)
    {
        // A zero position counts as nothing to spawn, so a hit object exactly at the origin yields
        // no copy. SetActive(true) makes the copy active even when the template is inactive.
        if (pos == Vector3.zero || 物体 == null) return;
        GameObject go = Instantiate(物体, pos, transform.rotation).gameObject;
        go.SetActive(true);
    }
}
