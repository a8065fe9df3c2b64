/*
 * Shows tip 2 whenever the sibling putItem_op_new raises cantOPEvent; Update is empty.
 */
using UnityEngine;

public class l2_guizi6_event : MonoBehaviour
{
    void Awake()
    {
        transform.GetComponent<putItem_op_new>().cantOPEvent += new putItem_op_new.EventHandler(call);
    }

    void call()
    {
        GameManager.GetInstance().showTip(2);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
