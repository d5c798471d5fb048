using UnityEngine;

/// <summary>
/// Older wiring by message: a tap on target sends method to receiver with target as argument.
/// </summary>
public class EventInterface
{
    public static void AddOnEvent(GameObject target, GameObject receiver, string method, string type)
    {
        NewEventInterface.AddOnEvent(target.transform, tr => receiver.SendMessage(method, target), type);
    }
}
