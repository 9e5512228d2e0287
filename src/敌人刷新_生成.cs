/*
 * Produces enemy waves in a triangular formation, either once, as a numbered set of waves, or
 * endlessly. A wave's centre comes from a fixed reference transform, from a point given by the
 * caller, or from a random spot on a rectangle just outside the camera view. 计算坐标 turns that
 * centre into one position per enemy, and the coroutines instantiate the enemies there with short
 * jittered gaps under the shared enemy parent object. The constructors copy a parameter set, so
 * the object can also be driven by another component's StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class 敌人刷新_生成 : MonoBehaviour
{
    private float 刷新频率 = 10;
    private int 每波数量 = 1;

    private 敌人刷新方式 刷新方式;
    private Transform 敌人;
    /// <summary>
    /// Remains 0 with the random-parameter constructor, so I刷怪一轮次 then runs until it is stopped.
    /// </summary>
    private int 刷新次数 = 0;
    private Transform 敌人组;
    /// <summary>
    /// Formation centre. 计算坐标 overwrites it in random mode or when 刷新坐标 is set.
    /// </summary>
    private Vector3 pos;
    /// <summary>
    /// When set, its position replaces pos on every call, so a moving reference is followed.
    /// </summary>
    private Transform 刷新坐标 = null;
    private Transform cam;
    private bool 是否持续刷怪 = false;
    private Coroutine 持续刷怪协程;

    public 敌人刷新_生成(随机刷新参数 val)
    {
        cam = UnityEngine.Camera.main.transform;
        敌人 = val.敌人;
        刷新频率 = val.刷新频率;
        每波数量 = val.每波数量;
        刷新方式 = 敌人刷新方式.随机位置;
        敌人组 = GameObject.Find("敌人组").transform;
    }
    public 敌人刷新_生成(固定点刷新参数 val)
    {
        cam = UnityEngine.Camera.main.transform;
        敌人 = val.敌人;
        刷新次数 = val.波次;
        刷新频率 = val.刷新频率;
        每波数量 = val.每波数量;
        刷新方式 = 敌人刷新方式.固定位置;
        刷新坐标 = val.参考坐标;
        敌人组 = GameObject.Find("敌人组").transform;
    }
    public 敌人刷新_生成()
    {
        刷新方式 = 敌人刷新方式.随机位置;
    }
    // As a component, the scene is looked up in Awake: the engine allows no lookups in its constructor.
    private void Awake()
    {
        cam = UnityEngine.Camera.main.transform;
        敌人组 = GameObject.Find("敌人组").transform;
    }
    public void 开启持续刷怪()
    {
        持续刷怪协程 = StartCoroutine(持续刷怪());
    }
    /// <summary>
    /// The given point holds only in fixed mode with no 刷新坐标; otherwise 计算坐标 replaces it.
    /// </summary>
    public void 开启持续刷怪(Vector3 坐标)
    {
        pos = 坐标;
        持续刷怪协程 = StartCoroutine(持续刷怪());
    }
    /// <summary>
    /// Clearing the handle makes a second call do nothing.
    /// </summary>
    public void 关闭持续刷怪()
    {
        if (持续刷怪协程 != null)
        {
            StopCoroutine(持续刷怪协程);
            持续刷怪协程 = null;
        }
    }
    public void 刷怪一次()
    {
        StartCoroutine(生成());
    }
    public void 刷怪一次(Vector3 坐标)
    {
        pos = 坐标;
        StartCoroutine(生成());
    }
    public void 刷怪一轮次()
    {
        StartCoroutine(I刷怪一轮次());
    }
    public void 刷怪一轮次(Vector3 坐标)
    {
        pos = 坐标;
        StartCoroutine(I刷怪一轮次());
    }
    /// <summary>
    /// Rows grow by one slot each. Slot k of row r is offset (-r + 0.5k, r-1). Example for 4
    /// enemies: (-1,0), then (-2,1) and (-1.5,1), then (-3,2). Each row starts one unit further
    /// left and one unit higher.
    /// </summary>
    public Vector3[] 计算坐标() //计算中心坐标
    {
        Vector2 size = 自适应分辨率.摄像机比例 * UnityEngine.Camera.main.orthographicSize;
        Vector3[] 生成坐标 = new Vector3[每波数量];
        int 行内序号 = 0;
        int 当前行 = 1;
        if (刷新坐标 != null)
        {
            pos = 刷新坐标.position;
        }
        #region 方式_随机位置
        if (刷新方式 == 敌人刷新方式.随机位置)
        {
            Vector3 cameraBorderSize = new Vector3(size.x, size.y, 0) + new Vector3(2, 2, 0);
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                cameraBorderSize -= new Vector3(Random.Range(0, cameraBorderSize.x * 2), 0, 0);
            }
            else
            {
                cameraBorderSize -= new Vector3(0, Random.Range(0, cameraBorderSize.y * 2), 0);
            }
            // Random mode centres on the camera rather than the player, with z forced to 0.
            pos = cameraBorderSize + new Vector3(cam.position.x, cam.position.y, 0);
        }

        #endregion
        for (int i = 0; i < 每波数量; i++)
        {
            Vector3 偏移 = new Vector3(-当前行 + 行内序号 * 0.5f, 当前行 - 1, 0);
            行内序号++;
            if (行内序号 == 当前行)
            {
                当前行++;
                行内序号 = 0;
            }
            生成坐标[i] = pos + 偏移;
        }
        return 生成坐标;
    }
    public IEnumerator 生成()
    {
        Vector3[] 生成坐标 = 计算坐标();
        for (int i = 0; i < 生成坐标.Length; i++)
        {
            Transform _刷新敌人 = Instantiate(敌人, 生成坐标[i], Quaternion.identity);
            _刷新敌人.SetParent(敌人组);
            // Each gap is 0.1 s scaled by a factor in 0.9 to 1.1, so it lasts 0.09 to 0.11 s.
            yield return new WaitForSeconds(0.1f * (1 + UnityEngine.Random.Range(-0.1f, 0.1f)));
        }
        yield return null;
    }
    public IEnumerator I刷怪一轮次()
    {
        // A count of 0 or less is turned into -1, so the loop below never reaches 0 and runs until
        // it is stopped. The count is copied, so a later run has the same number of waves.
        int 次数 = 刷新次数;
        if (次数 <= 0)
        {
            次数 = -1;
        }
        while (次数 != 0)
        {
            Vector3[] 生成坐标 = 计算坐标();
            for (int i = 0; i < 生成坐标.Length; i++)
            {
                Transform _刷新敌人 = Instantiate(敌人, 生成坐标[i], Quaternion.identity);
                _刷新敌人.SetParent(敌人组);
                _刷新敌人.gameObject.SetActive(true);
                yield return new WaitForSeconds(0.1f * (1 + UnityEngine.Random.Range(-0.1f, 0.1f)));
            }
            次数 -= 1;
            // The wait between waves is 1 + 刷新频率 * (1 + r), where r is in ±0.3.
            yield return new WaitForSeconds(1 + (刷新频率) * (1 + UnityEngine.Random.Range(-0.3f, 0.3f)));
        }
        yield return null;
    }
    /// <summary>
    /// Skips the wave when the count is 0 or less or there is no prefab. The count is written into
    /// 每波数量, so later waves from this object use it too.
    /// </summary>
    public IEnumerator I刷怪一波_随机(Transform item, int 数量)
    {
        if (数量 <= 0 || item == null)
        {
            yield break;
        }
        每波数量 = 数量;
        Vector3[] 生成坐标 = 计算坐标();
        for (int i = 0; i < 数量; i++)
        {
            Transform _刷新敌人 = Instantiate(item, 生成坐标[i], Quaternion.identity);
            _刷新敌人.SetParent(敌人组);
            _刷新敌人.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.1f * (1 + UnityEngine.Random.Range(-0.1f, 0.1f)));
        }
        yield return null;
    }
    /// <summary>
    /// Runs until its coroutine is stopped or its owner is destroyed. Example: 刷新频率 10 gives 8 to
    /// 14 s between waves.
    /// </summary>
    public IEnumerator 持续刷怪()
    {
        while (true)
        {
            Vector3[] 生成坐标 = 计算坐标();
            for (int i = 0; i < 生成坐标.Length; i++)
            {
                Transform _刷新敌人 = Instantiate(敌人, 生成坐标[i], Quaternion.identity);
                _刷新敌人.SetParent(敌人组);
                _刷新敌人.gameObject.SetActive(true);
                yield return new WaitForSeconds(0.1f * (1 + UnityEngine.Random.Range(-0.1f, 0.1f)));
            }
            yield return new WaitForSeconds(1 + (刷新频率) * (1 + UnityEngine.Random.Range(-0.3f, 0.3f)));
        }
    }
}
