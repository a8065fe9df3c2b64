/*
 * Keeps btn_6 active only while the scene panel has isOver4 set and isOver21 clear, updating it as
 * either flag changes.
 */
using UnityEngine;

public class level1_event : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        transform.GetComponent<scenePanel_common>().valueChange21 += new scenePanel_common.EventHandler(onValueChange21);
        transform.GetComponent<scenePanel_common>().valueChange4 += new scenePanel_common.EventHandler(onValueChange4);

        // If this start condition fails, btn_6 keeps whatever active state the scene gave it.
        if (!transform.GetComponent<scenePanel_common>().isOver21 && transform.GetComponent<scenePanel_common>().isOver4)
        {
            transform.Find("btn_6").gameObject.SetActive(true);
        }
    }

    void onValueChange21(bool bo)
    {
        if (bo)
        {
            // Setting isOver21 always hides the button, whatever isOver4 is.
            transform.Find("btn_6").gameObject.SetActive(false);
        }
        else
        {
            if (transform.GetComponent<scenePanel_common>().isOver4)
            {
                transform.Find("btn_6").gameObject.SetActive(true);
            }
        }
    }

    void onValueChange4(bool bo)
    {
        // A change of isOver4 to false does not hide the button.
        if (bo && !transform.GetComponent<scenePanel_common>().isOver21)
        {
            transform.Find("btn_6").gameObject.SetActive(true);
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
