/*
 * Shows tip 4 each time this object is enabled; Start also caches the scene1 panel object.
 */
using UnityEngine;

public class l2_fangka : MonoBehaviour {

    private GameObject CallObj;

    // Use this for initialization
    void Start() {
        CallObj = PanelManager.GetInstance().GetPanel("scene1").gameObject;
    }

    void OnEnable()
    {
        GameManager.GetInstance().showTip(4);
    }
}
