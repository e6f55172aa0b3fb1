/*
 * Manages a group of tabs drawn against one background widget, in play mode and in the editor.
 * Awake drops null entries and sorts the tabs by object name in ordinal order, so a tab's number
 * is its position in that order. Start initialises each tab, lays out depths, then forces on the
 * tab whose number equals activeTab and forces every other tab off. Each forced change calls back
 * into OnChange, which recomputes depths.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class TabControl : MonoBehaviour
{
    public int tabGroup = 0;
    public int activeTab = 0;
    public List<TabObject> tabs;
    public UIWidget tabBackground;

    private void Awake()
    {
        ClearTabs();
        if (tabs == null || tabs.Count == 0)
        {
            Debug.LogError("Tab Control for empty tabs");
        }
    }

    private void Start()
    {
        InitTabs();
    }

    private void InitTabs()
    {
        bool anyActive = false;
        foreach (TabObject tab in tabs)
        {
            if (tab != null)
            {
                tab.Init(this);
                if (!anyActive)
                {
                    anyActive = tab.IsActive();
                }
            }
        }
        SetDepths();
        anyActive = false;
        if (!anyActive)
        {
            // Clamps into range: with 3 tabs, an activeTab of 7 becomes 2.
            activeTab = Mathf.Clamp(activeTab, 0, tabs.Count - 1);
            foreach (TabObject tab in tabs)
            {
                tab.SetTabControl(this);
                if (tab.GetNumber() == activeTab)
                {
                    tab.SetActiveForced(true);
                }
                else
                {
                    tab.SetActiveForced(false);
                }
            }
        }
    }


    private void SetDepths()
    {
        // With a background depth of 10 and three tabs, the tabs get depths 9, 8 and 7, all
        // passive and with hidden contents. An active tab is then lifted to 11, with the active
        // sprite and its contents shown.
        int widgetDepth = tabBackground.depth;
        int i = 1;

        foreach (TabObject tab in tabs)
        {
            tab.SetDepth(widgetDepth - i, false);

            if (tab.IsActive())
            {
                tab.SetDepth(widgetDepth + 1, true);
            }

            i++;
        }
    }

    private void ClearTabs()
    {
        List<TabObject> list = new List<TabObject>();


        foreach (TabObject tab in tabs)
        {
            if (tab != null)
            {
                list.Add(tab);


            }
        }

        list.Sort((TabObject x, TabObject y) =>
        {
            // The comparer puts nulls last; names compare ordinally, so "Tab10" sorts before
            // "Tab2".
            if (x == null)
            {
                return 1;
            }
            else if (y == null)
            {
                return -1;
            }
            else
            {
                return string.Compare(x.name, y.name, StringComparison.Ordinal);
            }
        }
            );

        tabs = list;
    }

    public void AddTab(TabObject tabObject)
    {
        // AddTab re-cleans and re-sorts first, so the appended tab stays last until the next
        // ClearTabs. Duplicates are detected by game object.
        ClearTabs();
        bool isContains = false;
        foreach (TabObject tab in tabs)
        {
            if (tab.gameObject == tabObject.gameObject)
            {
                isContains = true;
                break;
            }
        }
        if (!isContains)
            tabs.Add(tabObject);
    }

    public void OnChange(TabObject tabObject)
    {
        Debug.Log("Setting active: " + tabObject.name);
        SetDepths();
    }

    public int GetNumber(TabObject tabObject)
    {
        int i = 0;
        foreach (TabObject tab in tabs)
        {
            if (tab.gameObject == tabObject.gameObject)
            {
                return i;
            }
            i++;
        }
        // A tab not in the list gets number 0, the same number as the first tab.
        return 0;
    }
}
