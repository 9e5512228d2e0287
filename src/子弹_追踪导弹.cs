/*
 * Steers a homing missile. Start picks the tags to hunt by faction, builds a 自动寻敌 with 自动寻敌半径,
 * starts a lifetime timer and repeats the search every 寻敌频率 seconds. Each successful search copies
 * the target's position into 目标坐标, and Update turns toward that point, accelerates forward and
 * explodes within 接近目标爆炸的距离. A qualifying hit or the end of 生命周期 also calls 爆炸, which halts
 * movement and runs 阶段_后.
 */
using UnityEngine;
using System.Collections;

public class 子弹_追踪导弹 : 子弹基础_前中后
{
    [SerializeField] private float 自动寻敌半径 = 5;
    [SerializeField] private float 初始速度 = 0;
    [SerializeField] private float 寻敌频率 = 2;
    [SerializeField]    private float 生命周期 = 5;
    [SerializeField] float 旋转插值 = 0.05f;
    [SerializeField] private float 最大速度 = 10;
    [SerializeField] private float 插值加速=0.05f;
    [SerializeField] float 接近目标爆炸的距离 = 1;
    private Vector3 目标坐标 = Vector3.zero;

    Transform 目标物体;
    bool 是否移动 = true;
    
    自动寻敌 寻敌;

    /// <summary>
    /// 开始
    /// </summary>
    void Start()
    {
        // This is the default for any faction other than 玩家 or 敌人.
        寻敌标签[] 寻到的敌 = new 寻敌标签[] { 寻敌标签.建筑 };
        if (伤害参数.阵营 == 阵营.玩家)
            寻到的敌 = new 寻敌标签[] { 寻敌标签.敌人 };
        else if (伤害参数.阵营 == 阵营.敌人)
            寻到的敌 = new 寻敌标签[] { 寻敌标签.Player, 寻敌标签.友方 };
        初始化();
        寻敌 = new 自动寻敌(自动寻敌半径, 寻到的敌, transform);
        StartCoroutine(时间计算());
        InvokeRepeating("寻敌动作", 0, 寻敌频率);
    }
    // Update is called once per frame
    /// <summary>
    /// 帧
    /// </summary>
    void Update()
    {
        if (是否移动)
        {
            旋转();
            移动();
            // Vector3.zero means no target has been found yet, so the missile flies straight until
            // the first successful search.
            if (目标坐标 != Vector3.zero) 接近目标爆炸();
        }

    }
    /// <summary>
    /// 判断距离进行爆炸
    /// </summary>
    private void 接近目标爆炸()
    {
        if (接近目标爆炸的距离 <= 0) return;
        if (Vector3.Distance(transform.position, 目标坐标) < 接近目标爆炸的距离)
        {
            爆炸();
        }
    }
    /// <summary>
    /// 寻敌动作
    /// </summary>
    private void 寻敌动作()
    {
        目标物体 = 寻敌.寻找目标();
        if (目标物体)
        {
            // This stores only a snapshot of the position; if later searches find nothing, the
            // missile keeps heading for the last stored point.
            目标坐标 = 目标物体.position;
        }
    }

    /// <summary>
    /// 旋转
    /// </summary>
    private void 旋转()
    {   
        if(目标坐标!=Vector3.zero)
        物体相关处理.转向目标_插值(transform, 目标坐标, 旋转插值);
    }
    /// <summary>
    /// 位移
    /// </summary>
    private void 移动()
    {
        物体相关处理.移动_插值加速(transform, transform.up, ref 初始速度, 最大速度, 插值加速);
    }
    /// <summary>
    /// 碰撞事件
    /// </summary>
    /// <param name="other"></param>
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
    private void 爆炸()
    {
        是否移动 = false;
        阶段_后();
    }
}
