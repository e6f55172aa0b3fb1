/*
 * One tab in a TabControl: a button, a sprite, a toggle and the content object the tab shows. Init
 * records the owning control, fills any unset button, sprite or toggle from the same object, and
 * registers the tab with the control. It then routes both toggle changes and clicks to Change,
 * which asks the control to recompute depths. SetDepth applies a depth and switches between the
 * active and passive sprite names and content visibility.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
[ExecuteInEditMode]
[DisallowMultipleComponent]
public class TabObject : MonoBehaviour
{
    [Required]
    public UIButton tabButton;
    [Required]
    public UISprite uiSprite;
    [Required]
    public UIToggledObjects toggledObjects;
    [Required]
    public UIToggle toggle;
    [Required]
    public GameObject tabContents;
    private TabControl tabControl;

    private void CheckComponents()
    {
        if (tabButton == null)
        {
            tabButton = gameObject.GetComponent<UIButton>();
        }

        if (uiSprite == null)
        {
            uiSprite = gameObject.GetComponent<UISprite>();
        }

        if (toggle == null)
        {
            toggle = gameObject.GetComponent<UIToggle>();
        }

        if (tabControl != null)
        {
            // TabControl.AddTab ignores a tab whose game object is already listed, so a repeat
            // Init does not duplicate the entry.
            tabControl.AddTab(this);
        }
    }

    private void Start()
    {
        if (tabControl == null)
        {
            Debug.LogError("Tab Control is null for Tab OBject");
        }
    }

    public void SetTabControl(TabControl newTabControl)
    {
        tabControl = newTabControl;
    }

    public void Init(TabControl newTabControl)
    {
        SetTabControl(newTabControl);
        CheckComponents();

        EventDelegate.Add(toggle.onChange, Change);
        EventDelegate.Add(tabButton.onClick, Change);

    }

    public void Change()
    {
        tabControl.OnChange(this);
    }

    public bool IsActive()
    {
        return toggle.value;
    }

    public void SetActiveForced(bool newActiveState)
    {
        toggle.value = newActiveState;
        // Setting UIToggle.current makes handlers that read the current toggle see this tab's
        // toggle during the forced change.
        UIToggle.current = toggle;
        Change();
    }

    public void SetDepth(int depth, bool isActive)
    {
        uiSprite.depth = depth;
        if (isActive)
        {
            SdUtils.SetSpriteName(uiSprite.gameObject, "tab");
            NGUITools.SetActive(tabContents, true);
        }
        else
        {
            SdUtils.SetSpriteName(uiSprite.gameObject, "tab-passive");
            NGUITools.SetActive(tabContents, false);
        }
    }

    public int GetNumber()
    {
        if (tabControl == null)
        {
            Debug.LogError("No tab control found for " + name, gameObject);
            // Without a control, the tab reports number 0, the same number as the first tab.
            return 0;
        }
        return tabControl.GetNumber(this);
    }
}
