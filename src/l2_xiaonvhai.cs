/*
 * Prints a fixed console message whenever the sibling putItem_op raises clickEvent.
 */
using UnityEngine;

public class l2_xiaonvhai : MonoBehaviour {

    // Use this for initialization
    void Start() {
        transform.GetComponent<putItem_op>().clickEvent += new putItem_op.EventHandler(call);
    }

    void call()
    {
        print("我喜欢狗狗");
    }


}
