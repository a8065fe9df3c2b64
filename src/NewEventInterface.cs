using UnityEngine;
using UnityEngine.EventSystems;

/// <summary> Click listener: AddOnEvent puts one on an object, and a click calls back with it. </summary>
public class NewEventInterface : MonoBehaviour, IPointerClickHandler
{
    public delegate void callBC(Transform tr);

    private callBC onClick;

    public static void AddOnEvent(Transform tr, callBC cb, string eventType)
    {
        NewEventInterface listener = tr.GetComponent<NewEventInterface>();
        if (listener == null)
        {
            listener = tr.gameObject.AddComponent(typeof(NewEventInterface)) as NewEventInterface;
        }
        listener.onClick = cb;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        onClick(transform);
    }
}
