/*
 * Launches a mine that eases toward a point 飞行距离 ahead and explodes on the first qualifying
 * trigger hit or after 生命周期 seconds. Its renderers are tinted by faction at start. 已爆炸 makes the
 * explosion run only once when both the hit and the timer fire.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 会插值飞到一定距离处- 碰到物体或一定生命周期就爆炸
/// </summary>
public class 子弹_地雷 : 子弹基础_前中后
{
    [SerializeField]
    private UnityEngine.SpriteRenderer[] 需要修改颜色的渲染器;
    [SerializeField]
    private float 飞行距离 = 5f;
    [SerializeField, Range(0, 1)]
    private float 插值 = 0.5f;
    private 子弹飞行 飞行;
    private bool 是否移动 = true;
    private Vector3 目标坐标;
    [SerializeField]
    float 生命周期 = 30f;

    private void Start()
    {
        初始化();
        飞行 = new 子弹飞行(transform);
        // The target point is fixed once at start; with 飞行距离 5 the mine settles 5 units along its
        // launch-time up axis.
        目标坐标 = transform.position + transform.up * 飞行距离;
        StartCoroutine(时间计算());
        Color 颜色 = new Color32(255, 87, 73, 100);
        if (伤害参数.阵营 == 阵营.玩家)
            颜色 = new Color32(119, 255, 74, 100);

        for (int i = 0; i < 需要修改颜色的渲染器.Length; i++)
        {
            需要修改颜色的渲染器[i].color = 颜色;
        }

    }

    private void Update()
    {
        if (是否移动)
            飞行.移动_插值平移(目标坐标, 插值);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (判断攻击(other.transform))
        {
            爆炸();
        }
    }

    private IEnumerator 时间计算()
    {
        yield return new WaitForSeconds(生命周期);

        爆炸();
        yield return null;
    }
    private bool 已爆炸;
    private void 爆炸()
    {
        if (!已爆炸)
        {
            已爆炸 = true;
            if (后 != null)
            {
                // 后 is detached before the 0.1 s destroy so the activated effect outlives the
                // mine.
                后.SetParent(null);
                后.gameObject.SetActive(true);
            }
            Destroy(gameObject, 0.1f);
        }
    }



}
