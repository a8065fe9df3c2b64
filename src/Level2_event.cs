/*
 * Keeps the bg and btn_10 children active exactly while the sibling scenePanel_common reports
 * isOver17 as true.
 */
using UnityEngine;

public class Level2_event : MonoBehaviour {

    // Use this for initialization
    void Awake()
    {
        transform.GetComponent<scenePanel_common>().valueChange17 += new scenePanel_common.EventHandler(onValueChange17);
    }

    void onValueChange17(bool bo)
    {
        if (bo)
        {
            transform.Find("bg").gameObject.SetActive(true);
            transform.Find("btn_10").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("bg").gameObject.SetActive(false);
            transform.Find("btn_10").gameObject.SetActive(false);
        }
    }

    void Start()
    {
        // The event only reports later changes, so the current flag is applied once here to set
        // the starting state.
        onValueChange17(transform.GetComponent<scenePanel_common>().isOver17);
    }
}
