/*
 * Runs an equipment-slot panel whose children line up by index with a slot array. 刷新道具 draws the
 * array onto the children. 安装部件 moves a clicked slot's item into the static selection 选中炮台 and
 * empties that slot. Each frame 寻找武器槽 waits for a left click and then fits the selection into a
 * hit 武器槽 or drops it into the world. Because 选中炮台 and 部件 are static, every instance of the panel
 * shares one selection.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class 下道具 : MonoBehaviour
{
    [SerializeField] private Sprite 空图片;
    [SerializeField] private Transform player;

    //玩家身上的武器
    [SerializeField] private Transform 配件实体;
    [SerializeField] private LayerMask 射线层 = 10;
    private 玩家属性 属性;

    /// <summary>
    /// An item with ID 0 stands for "nothing selected", which is why the selection is reset to new
    /// 炮台属性类(0, 0) instead of null.
    /// </summary>
    public static 炮台属性类 选中炮台;
    private static Transform 部件;


    /// <summary>
    /// 玩家装备栏
    /// </summary>
    private 炮台属性类[] 道具组;

    /// <summary>
    /// 开始
    /// </summary>
    void Start()
    {
        //初始化选中炮台
        选中炮台 = new 炮台属性类(0, 0);
        部件 = null;
        属性 = player.GetComponent<玩家属性>();
        // The shared slot array has one entry per child of this panel, so slots match children by
        // index.
        玩家属性.道具组 = new 炮台属性类[transform.childCount];
    }

    /// <summary>
    /// 每帧执行
    /// </summary>
    void Update()
    {
        //选中之后点击武器槽装配武器
        寻找武器槽();
    }

    /// <summary>
    /// 已安装
    /// </summary>
    public static void 已安装()
    {
        部件 = null;
    }

    /// <summary>
    /// 刷新道具
    /// </summary>
    /// <param name="道具组"></param>
    public void 刷新道具(炮台属性类[] 道具组)
    {
        // Only the reference to the array is kept, so 安装部件 later reads the same array that was
        // last drawn.
        this.道具组 = 道具组;
        for (int 格子ID = 0; 格子ID < 道具组.Length; 格子ID++)
        {
            道具刷新(格子ID, 道具组[格子ID]);
        }

    }

    /// <summary>
    /// A slot counts as empty if its value is null, has ID 0, or has an ID missing from 字典.道具. An
    /// empty slot gets the blank sprite, blank text and the child name "0".
    /// </summary>
    private void 道具刷新(int 格子ID, 炮台属性类 val)
    {
        Transform Equipment = transform.GetChild(格子ID);
        //判断是否为空
        if (val == null || val.ID == 0 || !字典.道具.ContainsKey(val.ID))
        {
            Equipment.Find("Image").GetComponent<Image>().overrideSprite = 空图片;

            Equipment.Find("Text").GetComponent<Text>().text = "";

            Equipment.name = "0";

            if (Equipment.Find("名称显示"))
            {
                Equipment.Find("名称显示").GetComponent<Text>().text = "";
            }
        }
        else
        {
            //设置背景,并赋值
            Equipment.Find("Image").GetComponent<Image>().overrideSprite =
                Resources.Load(字典.道具[val.ID].图片, typeof(Sprite)) as Sprite;
            // The child is renamed to the item ID. The level label takes the ID's last digit, so
            // ID 123 shows "Lv.3".
            Equipment.name = val.ID.ToString();

            //将格子的ID赋值给道具名称

            Equipment.Find("Text").GetComponent<Text>().text = "Lv." + (val.ID % 10).ToString();

            if (Equipment.Find("名称显示"))
            {
                Equipment.Find("名称显示").GetComponent<Text>().text = 字典.道具[val.ID].Name;
            }
        }
    }

    /// <summary>
    /// 安装部件
    /// </summary>
    /// <param name="val"></param>
    public void 安装部件(Transform val)
    {
        // If val isn't a child, slot 0 is used.
        int 格子ID = 0;
        //获取部件下标
        for (int i = 0; i < transform.childCount; i++)
        {
            // The clicked transform is matched against the children by reference to find its slot
            // index.
            if (val == transform.GetChild(i))
            {
                格子ID = i;
                break;
            }
        }

        // The array may not have been drawn yet, or the slot may be null. In either case there is
        // nothing to pick up.
        if (道具组 == null || 道具组[格子ID] == null)
        {
            return;
        }

        if (字典.道具.ContainsKey(道具组[格子ID].ID))
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                // 当玩家装备栏一个格子相等时
                if (transform.GetChild(i) == val)
                {
                    //赋值给选中炮台
                    选中炮台 = 道具组[格子ID];
                    //将装备栏设置为空
                    玩家属性.道具组[i] = new 炮台属性类(0, 0);

                    // This empties the slot in the shared 玩家属性.道具组 and redraws from that array,
                    // which also makes it the panel's array.
                    刷新道具(玩家属性.道具组);
                    break;
                }
            }
        }
    }

    private void 拖拽部件()
    {
        // Dragging runs only while both a selection and a dragged transform are set.
        if (!(选中炮台 == null || 部件 == null))
        {
            Vector3 pos;
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                //丢弃当前炮台
                Transform 部件2 = Instantiate(Resources.Load("物体/道具箱", typeof(Transform))) as Transform;
                // A depth of 10 projects the cursor into the world. Subtracting the z component
                // below then puts the crate on the z = 0 plane.
                Vector3 point = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
                部件2.position = point - new Vector3(0, 0, point.z);
                部件2.SetParent(GameObject.Find("掉落物").transform);
                部件2.GetComponent<道具箱>().设置ID(选中炮台.ID, 字典.道具[选中炮台.ID].道具种类);
                // Dropping leaves a crate at the cursor and destroys the dragged object.
                Destroy(部件.gameObject);
            }
            pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            部件.position = pos - new Vector3(0, 0, pos.z);
        }
    }

    private void 寻找武器槽()
    {
        // Without a selection, clicks are ignored here.
        if (选中炮台.ID != 0)
        {
            Ray 射线 = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Input.GetKeyDown(KeyCode.Mouse0))//如果按下鼠标左键
            {
                RaycastHit hit;
                bool 地面处理开启 = true;
                //射线检测
                if (Physics.Raycast(射线, out hit, Mathf.Infinity, 射线层))
                {
                    Transform 击中物体 = hit.transform;
                    //如果和武器槽碰撞
                    if (击中物体.tag == "武器槽" && 击中物体.GetComponent<武器槽>())
                    {
                        // Chips fit any slot; turrets need the slot's 部位 to match the item's.
                        if (字典.道具[选中炮台.ID].道具种类 == 道具种类.芯片)
                        {
                            击中物体.GetComponent<武器槽>().安装芯片(选中炮台.ID);
                            选中炮台 = new 炮台属性类(0, 0);
                            // The early return already skips the drop below, so clearing this flag
                            // only marks the click as handled.
                            地面处理开启 = false;
                            return;
                        }
                        //如果和武器槽部位一致执行武器槽的安装炮台
                        if (击中物体.GetComponent<武器槽>().部位 == 字典.道具[选中炮台.ID].部位)
                        {
                            击中物体.GetComponent<武器槽>().安装炮台(选中炮台.ID);
                            选中炮台 = new 炮台属性类(0, 0);
                            地面处理开启 = false;
                            return;
                        }
                    }
                }
                // A click that doesn't fit the selection into a slot drops it into the world and
                // clears the selection.
                if (地面处理开启)
                {
                    //点到了空地
                    Vector3 投掷位置 = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
                    // The item is dropped at the cursor's world point at depth 10, then the
                    // selection is cleared so the next click starts fresh.
                    物品掉落.掉落物品(选中炮台.ID, 投掷位置, 3f);
                    选中炮台 = new 炮台属性类(0, 0);
                }
            }
        }
    }
}
