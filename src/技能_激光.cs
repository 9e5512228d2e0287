/*
 * A toggled beam skill registered in continuous mode on the 其他 button. Each 使用技能 call flips
 * 是否开启技能, showing or hiding 技能效果 and setting the animator's 激活 flag. While the beam is on, Update
 * redraws both line renderers along the object's up axis.
 */
using UnityEngine;

public class 技能_激光 : 技能基础
{
    [SerializeField]
    private int 技能消耗=10;
    [SerializeField]
    private float 技能冷却=10;


    [SerializeField]
    private GameObject 技能效果;
    [SerializeField]
    private 炮台基础 炮台;
    [SerializeField]
    private LineRenderer 线渲染;
    [SerializeField]
    private LineRenderer 线渲染2;

    [SerializeField]
    private Animator anim;

    private bool 是否开启技能;

    void Start ()
    {
        技能脚本 = get技能脚本();

        // 技能消耗 is passed for both cost arguments.
        技能脚本.设置技能初始化_持续模式模式(transform, 技能图片, 技能冷却, 技能消耗,技能消耗);

    }
	
	// Update is called once per frame
	void Update () {
        if (是否开启技能)
        {
            // Each line runs from 0.2 to 14 units along transform.up; at the origin with up
            // (0,1,0) that is (0,0.2,0) to (0,14,0).
            线渲染.SetPosition(0, transform.position +transform.up *0.2f);
            线渲染.SetPosition(1, transform.position + transform.up*14);
            线渲染2.SetPosition(0, transform.position + transform.up * 0.2f);
            线渲染2.SetPosition(1, transform.position + transform.up * 14);
        }
	}
    #region 技能基础

    public override 技能按钮 get技能脚本()
    {
        return 技能列表.获取技能按键(技能按键类型.其他).GetComponent<技能按钮>();
    }
    public override void 使用技能()
    {
        是否开启技能 = !是否开启技能;

        if (是否开启技能)
        {
            技能效果.GetComponent<Collider>().enabled = true;
            技能效果.SetActive(true);
            anim.SetBool("激活", true);
        }
        else
        {
            技能效果.SetActive(false);
            技能效果.GetComponent<Collider>().enabled = true;
            anim.SetBool("激活", false);
        }
    }

    private void OnDestroy()
    {
        if (技能脚本)
        {
            技能脚本.transform.gameObject.SetActive(false);
        }
    }
    #endregion
}
