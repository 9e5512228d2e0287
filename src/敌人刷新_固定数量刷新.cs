/*
 * Spawns a fixed list of enemies once the player's difficulty level reaches a set threshold, then
 * destroys its own object. Start finds the enemy parent object, sums every entry's count and
 * starts the spawn coroutine. That coroutine spaces the spawns evenly over a set duration, placing
 * each one either at a random fixed point or on a rectangle just outside the camera view around
 * the player. The static helper 刷新敌人_随机 spawns one enemy the same way, outside the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 敌人刷新_固定数量刷新 : MonoBehaviour
{
    [SerializeField]
    private 敌人刷新内容[] 内容;
    [SerializeField]
    private int 困难等级;
    [SerializeField]
    private float 时间内刷完;
    [SerializeField]
    private 敌人刷新方式 方式;
    [SerializeField]
    private Transform[] 固定刷新位置;

    private Transform 敌人组;

    /// <summary>
    /// Sum of all entries' 刷新数量, used to divide 时间内刷完 into equal gaps between spawns.
    /// </summary>
    private int 总数 = 0;

    // Use this for initialization
    void Start()
    {
        敌人组 = GameObject.Find("敌人组").transform;
        foreach (var item in 内容)
        {
            总数 += item.刷新数量;
        }
        // Fixed mode with no points falls back to random placement, since indexing an empty 固定刷新位置
        // array would throw.
        if (方式 == 敌人刷新方式.固定位置 && 固定刷新位置.Length == 0)
        {
            方式 = 敌人刷新方式.随机位置;
        }
        StartCoroutine(刷怪());
    }
    /// <summary>
    /// The box half-size is the camera half-size plus (2,2)*2/3, about 1.33 units. One axis is
    /// moved by a random amount in [0, 2b], so that coordinate ends up in [-b, b] while the other
    /// stays at b; adding or subtracting from the player then picks a side. Example: size (8,5)
    /// gives b (9.33,6.33); choosing x with a roll of 4 gives the offset (5.33,6.33).
    /// </summary>
    public static Transform 刷新敌人_随机(Transform 怪物)
    {
        Vector2 size = 自适应分辨率.摄像机比例 * UnityEngine.Camera.main.orthographicSize;
        Vector3 生成点 = Vector3.zero;
        Vector3 cameraBorderSize = new Vector3(size.x, size.y, 0) + new Vector3(2, 2, 0) * 2 / 3;
        if (Random.Range(0, 2) == 0)
        {
            cameraBorderSize -= new Vector3(Random.Range(0, cameraBorderSize.x * 2), 0, 0);
        }
        else
        {
            cameraBorderSize -= new Vector3(0, Random.Range(0, cameraBorderSize.y * 2), 0);
        }
        if (Random.Range(0, 2) == 0)
        {
            生成点 = 玩家状态.Player.position + cameraBorderSize;
        }
        else
        {
            生成点 = 玩家状态.Player.position - cameraBorderSize;
        }
        Transform _刷新敌人 = Instantiate(怪物, 生成点, Quaternion.identity);
        _刷新敌人.SetParent(GameObject.Find("敌人组").transform);
        return _刷新敌人;
    }
    IEnumerator 刷怪()
    {
        // Polls once a second, so spawning starts up to a second after the difficulty is reached.
        while (玩家状态.困难等级 < 困难等级)
        {
            yield return new WaitForSeconds(1);
        }
        for (int i = 0; i < 内容.Length; i++)
        {
            for (int j = 0; j < 内容[i].刷新数量; j++)
            {
                Vector2 size = 自适应分辨率.摄像机比例 * UnityEngine.Camera.main.orthographicSize;
                Vector3 生成点 = Vector3.zero;
                #region 方式_随机位置
                if (方式 == 敌人刷新方式.随机位置)
                {
                    // Same rectangle method as the static helper, but with a full 2-unit margin.
                    Vector3 cameraBorderSize = new Vector3(size.x, size.y, 0) + new Vector3(2, 2, 0);
                    if (Random.Range(0, 2) == 0)
                    {
                        cameraBorderSize -= new Vector3(Random.Range(0, cameraBorderSize.x * 2), 0, 0);
                    }
                    else
                    {
                        cameraBorderSize -= new Vector3(0, Random.Range(0, cameraBorderSize.y * 2), 0);
                    }
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        生成点 = 玩家状态.Player.position + cameraBorderSize;
                    }
                    else
                    {
                        生成点 = 玩家状态.Player.position - cameraBorderSize;
                    }
                }
                #endregion
                #region 方式_固定位置
                if (方式 == 敌人刷新方式.固定位置)
                {
                    生成点 = 固定刷新位置[Random.Range(0, 固定刷新位置.Length)].position;
                }
                #endregion
                Transform _刷新敌人 = Instantiate(内容[i].刷新目标, 生成点, Quaternion.identity);
                _刷新敌人.SetParent(敌人组);
                // Example: 时间内刷完 10 and 总数 20 give 0.5 s between spawns. With 总数 0 the loops never
                // run, so this division is never reached.
                yield return new WaitForSeconds(时间内刷完 / 总数);
            }
        }
        // Runs only after every entry is spawned, so the spawner is used once.
        Destroy(gameObject);
        yield return null;
    }
}
