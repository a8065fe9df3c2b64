using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class loadingText : MonoBehaviour {

    Text tt;
	void Start () {
        tt = transform.GetComponent<Text>();
        over();
	}
    /// <summary>
    /// Types five dots over one second, then clears and restarts when the tween is killed, looping
    /// for as long as the Text lives.
    /// </summary>
    void over()
    {
        tt.text = string.Empty;
        tt.DOText(".....",1,true,ScrambleMode.None).OnKill(() =>
        {
            if (tt != null)
                over();
        });
    }
	// Update is called once per frame
	void Update () {
	    
	}
}
