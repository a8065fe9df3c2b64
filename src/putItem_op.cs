using UnityEngine;

/// <summary>
/// A level object that takes one item (itemName): a click raises clickEvent, then uses the
/// selected item if it is that one, else raises cantOPEvent.
/// </summary>
public class putItem_op : MonoBehaviour
{
    public delegate void EventHandler();
    public event EventHandler clickEvent;
    public event EventHandler cantOPEvent;

    public string itemName;

    void Awake()
    {
        NewEventInterface.AddOnEvent(transform, Click, "onClick");
    }

    void Click(Transform tr)
    {
        if (clickEvent != null)
        {
            clickEvent();
        }
        GameObject item = gameSceneManager.instance.GetSelectOBJ();
        if (item != null && item.name == itemName)
        {
            gameSceneManager.instance.useItem(itemName, true);
        }
        else if (cantOPEvent != null)
        {
            cantOPEvent();
        }
    }
}
