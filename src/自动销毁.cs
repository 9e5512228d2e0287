using UnityEngine;

/// <summary>
/// Removes its object a fixed time after it starts. Bullets add it to detached hit effects.
/// </summary>
public class 自动销毁 : MonoBehaviour
{
    [SerializeField]
    private float 销毁时间 = 3;

    void Start()
    {
        Destroy(gameObject, 销毁时间);
    }
}
