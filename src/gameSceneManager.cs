using UnityEngine;

/// <summary>
/// A level's UI: a click on an item of the item bar (child "items") selects it.
/// </summary>
public class gameSceneManager : MonoBehaviour
{
    public static gameSceneManager instance;

    private GameObject selectOBJ;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        foreach (Transform item in transform.Find("items"))
        {
            NewEventInterface.AddOnEvent(item, selectItem, "onClick");
        }
    }

    void selectItem(Transform item)
    {
        selectOBJ = item.gameObject;
    }

    public GameObject GetSelectOBJ()
    {
        return selectOBJ;
    }

    /// <summary> Takes the item off the bar when isDele is set, and clears the selection. </summary>
    public void useItem(string itemName, bool isDele)
    {
        Transform item = transform.Find("items/" + itemName);
        if (isDele && item != null)
        {
            Destroy(item.gameObject);
        }
        selectOBJ = null;
    }

    /// <summary> Closes the panel now shown, the last active one under Canvas_scene/PanelRoot. </summary>
    public void lastPanel(bool anim)
    {
        Transform shown = null;
        foreach (Transform panel in GameObject.Find("Canvas_scene/PanelRoot").transform)
        {
            if (panel.gameObject.activeSelf)
            {
                shown = panel;
            }
        }
        if (shown != null)
        {
            shown.gameObject.SetActive(false);
        }
    }
}
