using UnityEngine;

/// <summary>
/// A cabinet that opens once: GetCanOp is true until onOpen, which saves it opened and raises
/// OverEvent. CallObj is the level panel "scene1".
/// </summary>
public class baseGuizi : MonoBehaviour
{
    public delegate void EventHandler();
    public event EventHandler OverEvent;

    protected GameObject CallObj;

    // Set in Awake: subclasses have Start methods of their own.
    void Awake()
    {
        CallObj = PanelManager.GetInstance().GetPanel("scene1").gameObject;
    }

    string key()
    {
        return "guizi" + GameManager.cur_level + "_" + name;
    }

    public bool GetCanOp()
    {
        return PlayerPrefs.GetInt(key(), 0) == 0;
    }

    public void onOpen()
    {
        PlayerPrefs.SetInt(key(), 1);
        if (OverEvent != null)
        {
            OverEvent();
        }
    }
}
