/*
 * Builds an instant beam when 设置子弹伤害 delivers the damage parameters. It stretches and turns itself
 * to span from the launcher to the target and picks a random sprite. It then runs both stage
 * messages back to back and removes itself after 生命周期 seconds.
 */
using UnityEngine;

/// <summary>
/// 子弹-电流束
/// </summary>
public class 子弹_电流束 : 子弹基础_前中后
{
    [SerializeField] private UnityEngine.SpriteRenderer sprite;
    [SerializeField] private UnityEngine.Sprite[] 图片组;
    public void 设置子弹伤害(伤害参数类 val)
    {

        伤害参数 = val;
        初始化();
        攻击();
        if (sprite && 图片组.Length != 0)
        {
            sprite.sprite = 图片组[Random.Range(0, 图片组.Length)];
        }

        transform.SendMessage("阶段_前", SendMessageOptions.DontRequireReceiver);
        transform.SendMessage("阶段_后", SendMessageOptions.DontRequireReceiver);
        Destroy(gameObject,生命周期);
    }
    private void 攻击()
    {
        if (伤害参数.目标 == null)
        {
            return;
        }
        // With the launcher at (0,0,0) and the target at (3,4,0), the Y scale becomes 5 and up
        // turns toward (0.6,0.8,0). The z part is dropped so the beam stays in the XY plane.
        float dis = Vector3.Distance(伤害参数.发射器.position, 伤害参数.目标.position);

        transform.localScale = new Vector3(1, dis, 1);
        Vector3 direction = (伤害参数.目标.position - 伤害参数.发射器.position).normalized;
        transform.rotation = Quaternion.FromToRotation(Vector3.up, direction - new Vector3(0, 0, direction.z));
    }
    [SerializeField] float 生命周期 = 0.3f;
    private void 阶段_后()
    {
        if (后 != null&&伤害参数.目标)
        {            
            后.SetParent(null);
            后.position = 伤害参数.目标.position;
            后.gameObject.SetActive(true);
            后.localScale = Vector3.one;
            后.SendMessage("设置子弹伤害", 伤害参数, SendMessageOptions.DontRequireReceiver);
        }
    }
    void Awake()
    {

    }
}
