/*
 * Each time this object is enabled, it shows each child whose name GameManager's GetEventIsOk
 * reports as true and hides every other child.
 */
using UnityEngine;

public class initEventno : MonoBehaviour
{
    void OnEnable()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform go = transform.GetChild(i);
            if (GameManager.GetInstance().GetEventIsOk(go.name))
            {
                go.gameObject.SetActive(true);
            }
            else
            {
                go.gameObject.SetActive(false);
            }
        }
    }
    void Update()
    {
    }
}
