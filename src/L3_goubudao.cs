/*
 * Registers a click on this object through NewEventInterface; each click shows tip 5.
 */
using UnityEngine;

public class L3_goubudao : MonoBehaviour {

    // Use this for initialization
    void Start () {
        NewEventInterface.AddOnEvent(transform, new NewEventInterface.callBC(Click), "onClick");

    }
	
	void Click(Transform tr)
    {
        GameManager.GetInstance().showTip(5);
    }
}
