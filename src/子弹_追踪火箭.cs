/*
 * Launches a rocket that flies at the constant 移动速度 along its up axis and turns smoothly toward a
 * target supplied by 自动寻敌. It destroys itself on a qualifying hit or after 生命时间 seconds. Start
 * aims it with a random offset, then searches once per second until it holds a target.
 */
using System.Collections;
using UnityEngine;

public class 子弹_追踪火箭 : 子弹属性
{
    [SerializeField] private float 半径 = 10;
    [SerializeField] private float 推力 = 1;
    [SerializeField] private float 移动速度 = 3;
    [SerializeField] private 阵营 阵营;
    [SerializeField]private 寻敌标签[] 寻敌标签;
    private Transform 目标;
    攻击方式_近战 近战;
    private 自动寻敌 自动寻敌;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(生命周期结束());

        自动寻敌 = new 自动寻敌(半径, 寻敌标签, transform);
        目标 = 自动寻敌.寻找目标();
        Vector3 角度;
        if (目标)
        {
            // The integer form of Random.Range excludes the maximum, so this offset factor runs
            // from -45 to 44 and the no-target factor below runs from 0 to 359.
            角度 = 目标.eulerAngles + 目标.forward * Random.Range(-45, 45);
        }
        else
        {
            角度 = transform.forward * Random.Range(0, 360);
        }
        transform.eulerAngles = 角度;
        InvokeRepeating("寻敌", 0, 1);
    }
    // Update is called once per frame
    void Update()
    {
        移动();
        旋转();
    }

    public float 生命时间 = 5;
    public new void 设置子弹伤害(伤害参数类 伤害参数)
    {
        base.设置子弹伤害(伤害参数);
        近战 = new 攻击方式_近战(伤害参数, 推力);
    }
    private void 寻敌()
    {
        if (目标) return;
        目标 = 自动寻敌.寻找目标();
    }
    private void 旋转()
    {
        if (目标)
        {
            Vector3 direction = (目标.position - transform.position).normalized;
            // The z part is dropped to keep the turn in the XY plane. The blend factor is 0.1 per
            // frame when the frame time equals 1/标准帧率.
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.FromToRotation(Vector3.up, direction - new Vector3(0, 0, direction.z)), 0.1f * Time.deltaTime * 游戏设置.标准帧率);
        }



    }
    private void 移动()
    {
        transform.position += transform.up * Time.deltaTime * 移动速度;
    }
    private IEnumerator 生命周期结束()
    {
        yield return new WaitForSeconds(生命时间);

        Destroy(gameObject);
        yield return null;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (判断攻击(other.transform, 推力))
        {
            Destroy(gameObject);
        }
    }

}
