/*
 * Moves a Transform along its up axis. As a component, its Update applies 速度 and 加速度 every frame.
 * When built with the constructor around another object's transform, as 子弹_地雷 does, it moves only
 * through explicit calls. The interpolating methods multiply their factors by Time.deltaTime and
 * 游戏设置.标准帧率 so the blend per second stays similar across frame rates.
 */
using UnityEngine;
/// <summary>
/// 处理飞行相关事宜
/// </summary>
public class 子弹飞行 : MonoBehaviour
{
    [SerializeField] private float 最大速度 = 100;

    [SerializeField] float 速度;
    [SerializeField] float 加速度;
    private Transform 自身;
    // Use this for initialization
    void Start()
    {
        自身 = transform;
    }

    // Update is called once per frame
    void Update()
    {
        移动_平移(速度);
        if (速度 < 最大速度)
        {
            速度 += 加速度 * Time.deltaTime;

        }
    }
    /// <summary>
    /// 使用当前transform初始化
    /// </summary>
    /// <param name="自身"></param>
    public 子弹飞行(Transform 自身)
    {
        this.自身 = 自身;
    }
    /// <summary>
    /// 移动相关
    /// </summary>
    /// <param name="移动速度"></param>
    /// <param name="初始角度"></param>
    public void 移动_平移(float 移动速度, Vector3 初始角度)
    {
        自身.eulerAngles = 初始角度;
        移动_平移(移动速度);
    }
    /// <summary>
    /// 移动相关
    /// </summary>
    /// <param name="移动速度"></param>

    public void 移动_平移(float 移动速度)
    {
        自身.position += 自身.up * 移动速度 * Time.deltaTime;
    }

    /// <summary>
    /// 插值平移
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="插值"></param>
    /// <param name="最小距离"></param>
    /// <returns>到达目标返回为true</returns>
    public bool 移动_插值平移(Vector3 目标, float 插值, float 最小距离 = 0.1f)
    {
        if (Vector3.Distance(自身.position, 目标) > 最小距离)
        {
            // With 插值 0.5 and a frame time of 1/标准帧率, each call covers half the remaining
            // distance. Once within 最小距离 it returns true and stops moving.
            自身.position = Vector3.Lerp(自身.position, 目标, 插值 * Time.deltaTime * 游戏设置.标准帧率);
            return false;
        }
        else
            return true;
    }
    public void 移动_旋转插值_平移(float 移动速度, Vector3 目标坐标, float 旋转插值)
    {

        Vector3 doAngle = 物体相关处理.计算两物角度(自身, 目标坐标);

        自身.rotation = Quaternion.Lerp(自身.rotation, Quaternion.Euler(doAngle), 旋转插值 * Time.deltaTime * 游戏设置.标准帧率);

        移动_平移(移动速度);
    }
    public bool 移动_旋转插值_平移加速插值(Vector3 目标坐标, float 旋转插值,  float 最大速度,float 速度插值, float 最小距离)
    {
        if (Vector3.Distance(自身.position, 目标坐标) > 最小距离)
        {
            Vector3 doAngle = 物体相关处理.计算两物角度(自身, 目标坐标);
            自身.rotation = Quaternion.Lerp(自身.rotation, Quaternion.Euler(doAngle), 旋转插值 * Time.deltaTime * 游戏设置.标准帧率);
            // Speed eases toward 最大速度 instead of adding a fixed acceleration, and this overwrites
            // the 速度 field that Update also uses.
            速度 = Mathf.Lerp(速度,最大速度, 速度插值 * Time.deltaTime * 游戏设置.标准帧率);
            移动_平移(速度);
            return false;
        }
        else
            return true;
    }

}
