using UnityEngine;

public class 延迟激活 : MonoBehaviour
{
    [SerializeField]
    private float 延时;

    [SerializeField]
    private GameObject[] 激活物体;

	// Use this for initialization
	void Start ()
	{
	    // Activates every listed object once after 延时 seconds. An empty array does nothing.
	    Invoke("激活", 延时);
	}

    private void 激活()
    {
        foreach (var item in 激活物体)
        {
            item.SetActive(true);
        }
    }
	// Update is called once per frame
	void Update () {
		
	}
}
