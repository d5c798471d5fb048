using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens prefabs from Resources. Load keeps a stack of the room's panels under
/// Canvas_scene/PanelRoot, so that lastPanel steps back one panel per call.
/// </summary>
public class PanelManager
{
    class Panel
    {
        public GameObject go;
        public bool autoDestroy;
        // Only panels from the level's own folder can be reopened at start by
        // gameSceneManager.showPanel, so only they are saved as the current sub-panel.
        public bool isTX;
    }

    private static PanelManager instance;
    private List<Panel> panels = new List<Panel>();

    public static PanelManager GetInstance()
    {
        if (instance == null)
        {
            instance = new PanelManager();
        }
        return instance;
    }

    /// <summary>
    /// Instantiates the prefab at path under parent, named "X(Clone)" as Unity names it. It is not
    /// stacked.
    /// </summary>
    public Object LoadOther(string path, Transform parent)
    {
        return Object.Instantiate(Resources.Load(path), parent);
    }

    /// <summary>
    /// Opens dir+name under Canvas_scene/PanelRoot with the prefab's own name and stacks it. hideLast
    /// hides the panel below; autoDestroy makes lastPanel destroy it rather than hide it.
    /// </summary>
    public GameObject Load(string dir, string name, bool hideLast = true, bool autoDestroy = true)
    {
        panels.RemoveAll(p => p.go == null);
        if (hideLast && panels.Count > 0)
        {
            panels[panels.Count - 1].go.SetActive(false);
        }
        GameObject go = Object.Instantiate(Resources.Load(dir + name), GameObject.Find("Canvas_scene/PanelRoot").transform) as GameObject;
        go.name = name;
        go.SetActive(true);
        panels.Add(new Panel { go = go, autoDestroy = autoDestroy, isTX = dir == "game" + GameManager.cur_level + "/scene/" });
        saveTX();
        return go;
    }

    /// <summary>
    /// Closes the top panel and shows the one below. The last panel left (the room) is never
    /// closed. showInit is not used.
    /// </summary>
    public void lastPanel(bool showInit = false, bool dele = false)
    {
        panels.RemoveAll(p => p.go == null);
        if (panels.Count < 2)
        {
            return;
        }
        heidPanel(dele);
        panels[panels.Count - 1].go.SetActive(true);
        saveTX();
    }

    /// <summary>
    /// Takes the top panel off the stack: destroyed when it was opened with autoDestroy or when
    /// dele, else hidden. The panel below is left as it is.
    /// </summary>
    public void heidPanel(bool dele = false)
    {
        panels.RemoveAll(p => p.go == null);
        if (panels.Count == 0)
        {
            return;
        }
        Panel top = panels[panels.Count - 1];
        panels.RemoveAt(panels.Count - 1);
        if (top.autoDestroy || dele)
        {
            Object.Destroy(top.go);
        }
        else
        {
            top.go.SetActive(false);
        }
    }

    /// <summary>
    /// The stacked panel with this name, shown or hidden, or null.
    /// </summary>
    public Transform GetPanel(string name)
    {
        for (int i = panels.Count - 1; i >= 0; i--)
        {
            if (panels[i].go != null && panels[i].go.name == name)
            {
                return panels[i].go.transform;
            }
        }
        return null;
    }

    public void closeWaiting()
    {
        GameManager.GetInstance().closeWaiting_();
    }

    // The topmost level panel is saved, so that gameSceneManager reopens it at the next start.
    void saveTX()
    {
        for (int i = panels.Count - 1; i >= 0; i--)
        {
            if (panels[i].isTX)
            {
                GameManager.GetInstance().SetCurSceneTX(panels[i].go.name);
                return;
            }
        }
    }
}
