/*
 * Sends 进入触发区 to any collider tagged 触发区 both when it enters and when it leaves this trigger,
 * ignoring objects without a receiver.
 */
using UnityEngine;

public class 进出区块判定 : MonoBehaviour
{

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "触发区")
        {
            other.transform.SendMessage("进入触发区", SendMessageOptions.DontRequireReceiver);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "触发区")
        {
            other.transform.SendMessage("进入触发区", SendMessageOptions.DontRequireReceiver);
        }
    }

}
