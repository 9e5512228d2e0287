/*
 * Gives a Rigidbody a random initial speed along its up axis once, 延迟 seconds after Start; without
 * a Rigidbody nothing happens.
 */
using UnityEngine;

/// <summary>
/// 用推力相关进行飞行
/// </summary>
public class 子弹飞行_推力 : MonoBehaviour
{


    [SerializeField] UnityEngine.Vector2 推力范围;
    [SerializeField] float 延迟;
    Rigidbody rig;
    // Use this for initialization
    void Start()
    {
        Invoke("移动", 延迟);
    }

    private void 移动()
    {
        if (transform.GetComponent<Rigidbody>())
        {
            rig = transform.GetComponent<Rigidbody>();
            // This is the float overload, so the speed can be any value from x to y.
            float 初速度 = Random.Range(推力范围.x, 推力范围.y);
            rig.velocity = transform.up * 初速度;
        }
       
    }
}
