/*
 * Counts enemy deaths in a shared static pool keyed by a condition name, which falls back to the
 * object's name. When a threshold is reached it spawns an object, activates objects and sends
 * messages.
 */
using System.Collections.Generic;
using UnityEngine;

public class 敌人死亡后 : MonoBehaviour
{
    /// <summary>
    /// Static, so deaths from every instance sharing a name add to the same total for the life of
    /// the program.
    /// </summary>
    public static Dictionary<string, int> 积分池 = new Dictionary<string, int>();
    [SerializeField]
    private string 条件名称;
    [SerializeField]
    private int 增加积分 = 1;
    [SerializeField]
    private int 所需执行积分 = 50;
    [SerializeField]
    private 实例化物体方式 实例化物体;
    [SerializeField]
    private 激活物体方式 激活物体;
    [SerializeField]
    private 运行物体指定函数方式 运行函数;
    public void 敌人死亡()
    {
        if (条件名称 == "")
        {
            条件名称 = transform.name;
        }
        if (!积分池.ContainsKey(条件名称))
        {
            积分池.Add(条件名称, 0);
        }
        积分池[条件名称] += 增加积分;

        if (所需执行积分 <= 积分池[条件名称])
        {
            // Only the threshold is subtracted, so any excess carries over. Example: a threshold
            // of 50 and a gain of 1 fire once every 50 deaths.
            积分池[条件名称] -= 所需执行积分;
            执行();
        }


    }
    void 执行()
    {
        if (实例化物体.物体)
        {
            Instantiate(实例化物体.物体, 实例化物体.坐标参照.position, Quaternion.identity);
        }
        for (int i = 0; i < 激活物体.物体.Length; i++)
        {
            激活物体.物体[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < 运行函数.运行函数.Length; i++)
        {
            运行函数.运行函数[i].物体.SendMessage(运行函数.运行函数[i].函数名称, SendMessageOptions.DontRequireReceiver);
        }
    }
}
[System.Serializable]
public class 敌人死亡后_运行物体指定函数
{
    public Transform 物体;
    public string 函数名称;
}
