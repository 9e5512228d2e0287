/*
 * A health pack that starts gliding toward the player once the player is within 10 units, checked
 * every second. It restores 血量 health when within 2 units, then destroys itself. 初始化 places it,
 * throws it in a random direction and limits its life to 30 seconds.
 */
using UnityEngine;

public class 血包 : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        player = 玩家状态.Player;
        InvokeRepeating("检测距离", 0, 1f);
    }
    private void 检测距离()
    {
        if (跟随) return;
        if (Vector3.Distance(transform.position, player.position) < 10)
        {
            跟随 = true;
            return;
        }
    }
    [SerializeField]
    int 血量 = 10;

    Transform player;


    private bool 跟随;
    // Update is called once per frame
    void Update()
    {
        if (跟随)
            跟随玩家();
    }
    private void 跟随玩家()
    {
        float dis = Vector3.Distance(transform.position, player.position);

        // The blend target lies 5 units past the player on the far side, so the pack keeps closing
        // in instead of slowing to a stop at the player.
        transform.position = Vector3.Lerp(transform.position, player.position - (transform.position - player.position).normalized * 5, 0.02f * Time.deltaTime * 游戏设置.标准帧率);

        if (dis < 2f)
        {
            跟随 = false;
            拾取();

            Destroy(gameObject);
        }
    }
    private void 拾取()
    {
        玩家状态.回复_生命(血量);
    }

    public void 初始化(int 血量, Vector3 坐标)
    {
        this.血量 = 血量;
        transform.position = 坐标;
        Vector3 vec = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0);
        transform.GetComponent<Rigidbody>().velocity = vec * Random.Range(1f, 5f);
        Destroy(gameObject, 30);
    }
}
