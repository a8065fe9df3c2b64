/*
 * Once per second, shows the Button child when Unity Ads is initialized and ready and hides it
 * otherwise, skipping the check while GameManager.cur_level is 0.
 */
using UnityEngine;

public class showADMoveImage : MonoBehaviour {

    float tick;
	// Use this for initialization
	void Start () {
        tick = 0;
	}
	
	// Update is called once per frame
	void Update () {
        tick += Time.deltaTime;
        if (tick >= 1)
        {
            check();
            tick = 0;
        }
    }

    void check()
    {
        if (GameManager.cur_level == 0)
            return;

        if (UnityEngine.Advertisements.Advertisement.isInitialized && UnityEngine.Advertisements.Advertisement.IsReady())
        {
            transform.Find("Button").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("Button").gameObject.SetActive(false);
        }
    }
}
