/*
 * Flies a black-hole projectile straight along its up axis until a qualifying trigger hit or the
 * end of 飞行时间, and either event sends 阶段_后. That stage stops movement, shows 后 and schedules
 * destruction 触发后销毁时间 seconds later. 前 was detached at launch and is not destroyed here.
 */
using System.Collections;
using UnityEngine;
/// <summary>
/// 黑洞
/// </summary>
public class 子弹_黑洞 : 子弹属性
{
    [SerializeField] private float 移速 = 10;
    [SerializeField] private float 飞行时间 = 5;
    [SerializeField] private float 触发后销毁时间 = 5;
    private Transform 前;
    private Transform 中;
    private Transform 后;
    bool 是否移动 = true;
    // Use this for initialization
    void Start()
    {
        前 = 寻找物体("前");
        中 = 寻找物体("中");
        后 = 寻找物体("后");
        transform.SendMessage("阶段_前", SendMessageOptions.DontRequireReceiver);
        StartCoroutine(飞行时间计算());
    }

    /// <summary>
    /// 寻找物体
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    Transform 寻找物体(string str)
    {
        if (transform.Find(str)) return transform.Find(str);
        else Debug.Log("警告:" + transform.name + " 物体作为子弹没有阶段物体:" + str);
        return null;
    }
    private void Update()
    {
        if (是否移动)
            移动();

    }

    private void 移动()
    {
        transform.position += transform.up * Time.deltaTime * 移速;
    }
    private IEnumerator 飞行时间计算()
    {
        yield return new WaitForSeconds(飞行时间);
        transform.SendMessage("阶段_后", SendMessageOptions.DontRequireReceiver);

        yield return null;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (判断攻击(other.transform))
            transform.SendMessage("阶段_后", SendMessageOptions.DontRequireReceiver);
    }
    private void 阶段_前()
    {
        if (前 != null)
        {
            前.SetParent(null);
            前.position = transform.position;
        }
        // 后 stays hidden until 阶段_后 activates it.
        if (后 != null)
            后.gameObject.SetActive(false);
    }
    private void 阶段_后()
    {
        是否移动 = false;

        if (后 != null)
            后.gameObject.SetActive(true);
        Destroy(gameObject, 触发后销毁时间 );      
    }
}
