/*
 * Five seconds after start, saves the personal record once.
 */
using UnityEngine;

public class 测试 : MonoBehaviour
{
    private void Start()
    {
        Invoke("测试保存", 5);
    }

    void 测试保存()
    {
        new 个人战绩类().保存_个人战绩();
    }

    private void Update()
    {
    }
}
