/*
 * Shows the root/mask child only while the scene1 panel has not reached isOver5, and shows tip 3
 * when the mask is clicked.
 */
using UnityEngine;
using DG.Tweening;

public class l2_guizi6 : MonoBehaviour {

    private GameObject CallObj;

    // Use this for initialization
    void Start() {
        CallObj = PanelManager.GetInstance().GetPanel("scene1").gameObject;
        NewEventInterface.AddOnEvent(transform.Find("root/mask"), new NewEventInterface.callBC(Click), "onClick");
        setOBJ();
    }

    void setOBJ()
    {
        if (CallObj != null)
        {
            if (CallObj.GetComponent<scenePanel_common>().isOver5)
            {
                transform.Find("root/mask").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("root/mask").gameObject.SetActive(true);
            }
        }
    }

    void OnEnable()
    {
        // On the first enable this runs before Start, while CallObj is still null, so setOBJ does
        // nothing then; Start calls it again after caching.
        setOBJ();
    }
    
    void Click(Transform tr)
    {
        GameManager.GetInstance().showTip(3);
    }
}
