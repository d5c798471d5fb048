/*
 * On each enable, shows child "2" if the named item has been placed in this level and scene, and
 * child "1" if not. An empty item name leaves both as they are.
 */
using UnityEngine;

public class g1_initpage4 : baseGuizi
{
    public string useItemName;
    private void OnEnable()
    {
        if (useItemName==string.Empty)
        {
            return;
        }
        if (SQLManager.GetInstance().GetPutItemState(useItemName,LevelInGame,sceneInGame))
        {
            transform.Find("1").gameObject.SetActive(false);
            transform.Find("2").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("1").gameObject.SetActive(true);
            transform.Find("2").gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
