using UnityEngine;

/// <summary>
/// A level panel's saved flags, keyed by level and panel. The messages OverN set flag N,
/// ChangeValueToFlase(N) clears it; a change raises valueChangeN where the flag has one.
/// </summary>
public class scenePanel_common : MonoBehaviour
{
    public delegate void EventHandler(bool bo);
    public event EventHandler valueChange4;
    public event EventHandler valueChange17;
    public event EventHandler valueChange21;

    public bool isOver4;
    public bool isOver5;
    public bool isOver13;
    public bool isOver16;
    public bool isOver17;
    public bool isOver21;

    void Awake()
    {
        isOver4 = load(4);
        isOver5 = load(5);
        isOver13 = load(13);
        isOver16 = load(16);
        isOver17 = load(17);
        isOver21 = load(21);
    }

    string key(int index)
    {
        return "panel" + GameManager.cur_level + "_" + name + "_" + index;
    }

    bool load(int index)
    {
        return PlayerPrefs.GetInt(key(index), 0) == 1;
    }

    void Over4() { setValue(4, true); }
    void Over5() { setValue(5, true); }
    void Over13() { setValue(13, true); }
    void Over16() { setValue(16, true); }
    void Over17() { setValue(17, true); }
    void Over21() { setValue(21, true); }

    void ChangeValueToFlase(int index)
    {
        setValue(index, false);
    }

    void setValue(int index, bool bo)
    {
        if (load(index) == bo)
            return;
        PlayerPrefs.SetInt(key(index), bo ? 1 : 0);
        EventHandler change = null;
        switch (index)
        {
            case 4: isOver4 = bo; change = valueChange4; break;
            case 5: isOver5 = bo; break;
            case 13: isOver13 = bo; break;
            case 16: isOver16 = bo; break;
            case 17: isOver17 = bo; change = valueChange17; break;
            case 21: isOver21 = bo; change = valueChange21; break;
        }
        if (change != null)
        {
            change(bo);
        }
    }
}
