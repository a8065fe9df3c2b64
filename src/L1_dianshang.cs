/*
 * Shows tip 1 whenever the sibling putItem_op raises its cantOPEvent.
 */
using UnityEngine;

public class L1_dianshang : MonoBehaviour {

    void Awake()
    {
        transform.GetComponent<putItem_op>().cantOPEvent += new putItem_op.EventHandler(call);
    }

    void call()
    {
        GameManager.GetInstance().showTip(1);
    }
}
