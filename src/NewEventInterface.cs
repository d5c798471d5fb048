using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Tap wiring kept as a component on the tapped object, so destroying the component drops it.
/// </summary>
public class NewEventInterface : MonoBehaviour, IPointerClickHandler
{
    private Action<Transform> callback;

    /// <summary>
    /// "ButtononClick" adds a listener to the object's Button; they add up until
    /// RemoveAllListeners. Any other type is a tap, whose callback replaces the one set before, so
    /// wiring again on each OnEnable fires once. A null Transform is skipped.
    /// </summary>
    public static void AddOnEvent(Transform tr, Action<Transform> callback, string type = "onClick")
    {
        if (tr == null)
        {
            return;
        }
        if (type == "ButtononClick")
        {
            tr.GetComponent<Button>().onClick.AddListener(() => callback(tr));
            return;
        }
        NewEventInterface e = tr.GetComponent<NewEventInterface>();
        if (e == null)
        {
            e = tr.gameObject.AddComponent<NewEventInterface>();
        }
        e.callback = callback;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (callback != null)
        {
            callback(transform);
        }
    }
}
