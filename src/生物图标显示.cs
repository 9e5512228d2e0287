using UnityEngine;

/// <summary>
/// Shows the creature's 图标 (from its 敌人属性) on a child sprite that moves with it.
/// </summary>
public class 生物图标显示 : MonoBehaviour
{
    void Start()
    {
        GameObject 图标 = new GameObject("图标");
        图标.transform.SetParent(transform);
        图标.transform.position = transform.position;
        图标.AddComponent<SpriteRenderer>().sprite = GetComponent<敌人属性>().图标;
    }
}
