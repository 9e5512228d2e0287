/*
 * Runs enemy waves while the player is inside this object's trigger, using two inspector lists,
 * one for random placement and one for fixed points. Start wraps each list entry in a 敌人刷新_生成, and
 * the trigger enter event starts one coroutine per wrapper on this component. In 单次 mode each
 * wrapper runs its limited set of waves, and leaving the trigger destroys this object, which ends
 * those coroutines. In 持续 mode the coroutine handles are kept, so leaving stops them and a later
 * entry starts them again.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class 随机刷新参数
{
    /// <summary>
    /// Settings for one random-placement spawner: the prefab, the seconds between waves and the
    /// enemies per wave.
    /// </summary>
    public Transform 敌人;
    public float 刷新频率 = 10;
    public int 每波数量 = 1;
}
[System.Serializable]
public class 固定点刷新参数
{
    public Transform 敌人;
    public Transform 参考坐标;
    /// <summary>
    /// Wave count for the single-run mode; 0 or less makes it run until stopped.
    /// </summary>
    public int 波次 = 1;
    public float 刷新频率 = 10;
    public int 每波数量 = 1;
}
public class 敌人刷新_条件 : MonoBehaviour
{
    private enum 生成方式
    {
        单次,
        持续
    }

    [SerializeField]
    private 生成方式 方式;

    [SerializeField]
    private 随机刷新参数[] 随机;
    [SerializeField]
    private 固定点刷新参数[] 固定;
    private 敌人刷新_生成[] 刷新_随机;
    private 敌人刷新_生成[] 刷新_固定;
    /// <summary>
    /// Only 持续 coroutines are recorded, because only they are stopped on exit.
    /// </summary>
    private List<Coroutine> 持续刷怪协程 = new List<Coroutine>();
    // Use this for initialization
    protected void Start()
    {
        // The wrappers are created with new and never added as components. Their coroutines are
        // started by this component, so they live and end with it.
        刷新_随机 = new 敌人刷新_生成[随机.Length];
        刷新_固定 = new 敌人刷新_生成[固定.Length];
        for (int i = 0; i < 随机.Length; i++)
        {
            刷新_随机[i] = new 敌人刷新_生成(随机[i]);
        }
        for (int i = 0; i < 固定.Length; i++)
        {
            刷新_固定[i] = new 敌人刷新_生成(固定[i]);
        }
    }
    /// <summary>
    /// Each call starts a new set of coroutines, so entering again before leaving adds more.
    /// </summary>
    public void 刷怪()
    {
        for (int i = 0; i < 刷新_随机.Length; i++)
        {
            switch (方式)
            {
                case 生成方式.单次:
                    StartCoroutine(刷新_随机[i].I刷怪一轮次());
                    break;
                case 生成方式.持续:
                    持续刷怪协程.Add(StartCoroutine(刷新_随机[i].持续刷怪()));
                    break;
            }
        }
        for (int i = 0; i < 刷新_固定.Length; i++)
        {
            switch (方式)
            {
                case 生成方式.单次:
                    StartCoroutine(刷新_固定[i].I刷怪一轮次());
                    break;
                case 生成方式.持续:
                    持续刷怪协程.Add(StartCoroutine(刷新_固定[i].持续刷怪()));
                    break;
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            刷怪();
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            switch (方式)
            {
                case 生成方式.单次:
                    // The 0.1 s delay comes before the destroy that stops this object's single-run
                    // coroutines.
                    Destroy(gameObject, 0.1f);
                    break;
                case 生成方式.持续:
                    for (int i = 0; i < 持续刷怪协程.Count; i++)
                    {
                        if (持续刷怪协程[i] != null)
                        {
                            // Stopping each stored handle and then clearing the list lets the next
                            // entry start from an empty list.
                            StopCoroutine(持续刷怪协程[i]);
                        }
                    }
                    持续刷怪协程.Clear();
                    break;
            }
        }
    }
}
