/*
 * Thin static wrappers around GetComponentsInChildren, each giving a non-generic entry point for
 * one UI component type under a GameObject. Each returns components on go itself and on every
 * descendant, in hierarchy order, or an empty array when none match.
 */
using UnityEngine;
using Game.UI;
using UnityEngine.UI;

/// <summary>
/// 组件获取器
/// </summary>
public class ComponetGetter
{
    /// <summary>
    /// 从go的子级获得所有Transform
    /// </summary>
    public static Transform[] GetTransformsInChilds (GameObject go, bool includeInactive)
    {
        // The result includes go's own Transform as its first element, so the array is never empty
        // for a live object.
        return go.GetComponentsInChildren<Transform>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有text
    /// </summary>
    public static Text[] GetTextsInChilds (GameObject go, bool includeInactive)
    {
        // With includeInactive false, components on inactive objects are left out; disabled
        // components on active objects are still returned.
        return go.GetComponentsInChildren<Text>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有Button
    /// </summary>
    public static Button[] GetButtonsInChilds (GameObject go, bool includeInactive)
    {
        // Matching is by type, so components of any class deriving from Button are returned as
        // well.
        return go.GetComponentsInChildren<Button>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有Image
    /// </summary>
    public static Image[] GetImagesInChilds (GameObject go, bool includeInactive)
    {
        return go.GetComponentsInChildren<Image>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有Toggle
    /// </summary>
    public static Toggle[] GetTogglesInChilds (GameObject go, bool includeInactive)
    {
        // Each call walks the whole subtree and allocates a new array, so cache the result rather
        // than calling it every frame.
        return go.GetComponentsInChildren<Toggle>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有ToggleGroup
    /// </summary>
    public static ToggleGroup[] GetToggleGroupsInChilds (GameObject go, bool includeInactive)
    {
        return go.GetComponentsInChildren<ToggleGroup>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有Scrollbar
    /// </summary>
    public static Scrollbar[] GetScrollbarsInChilds (GameObject go, bool includeInactive)
    {
        return go.GetComponentsInChildren<Scrollbar>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有ScrollRect
    /// </summary>
    public static ScrollRect[] GetScrollRectsInChilds (GameObject go, bool includeInactive)
    {
        return go.GetComponentsInChildren<ScrollRect>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有Slider
    /// </summary>
    public static Slider[] GetSlidersInChilds (GameObject go, bool includeInactive)
    {
        // A null go throws before any search, since the call is made on it directly.
        return go.GetComponentsInChildren<Slider>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有KButton
    /// </summary>
    public static KButton[] GetKButtonsInChildren (GameObject go, bool includeInactive)
    {
        // The Game.UI types are matched the same way as the built-in ones, including any
        // subclasses of each requested type.
        return go.GetComponentsInChildren<KButton>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有KScrollbar
    /// </summary>
    public static KScrollbar[] GetKScrollbarsInChildren (GameObject go, bool includeInactive)
    {
        return go.GetComponentsInChildren<KScrollbar>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有KHScrollbar
    /// </summary>
    public static KHScrollbar[] GetKHScrollbarsInChildren (GameObject go, bool includeInactive)
    {
        return go.GetComponentsInChildren<KHScrollbar>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有KVScrollbar
    /// </summary>
    public static KVScrollbar[] GetKVScrollbarsInChildren (GameObject go, bool includeInactive)
    {
        return go.GetComponentsInChildren<KVScrollbar>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有KToggle
    /// </summary>
    public static KToggle[] GetKTogglesInChildren (GameObject go, bool includeInactive)
    {
        return go.GetComponentsInChildren<KToggle>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有KToggleGroup
    /// </summary>
    public static KToggleGroup[] GetKToggleGroupsInChildren (GameObject go, bool includeInactive)
    {
        return go.GetComponentsInChildren<KToggleGroup>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有KScrollPage
    /// </summary>
    public static KScrollPage[] GetKScrollPagesInChildren (GameObject go, bool includeInactive)
    {
        return go.GetComponentsInChildren<KScrollPage>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有KScrollView
    /// </summary>
    public static KScrollView[] GetKScrollViewsInChildren (GameObject go, bool includeInactive)
    {
        return go.GetComponentsInChildren<KScrollView>(includeInactive);
    }

    /// <summary>
    /// 从go的子级获得所有KProgressBar
    /// </summary>
    public static KProgressBar[] GetKProgressBarsInChildren (GameObject go, bool includeInactive)
    {
        // Nested instances are included: a KProgressBar inside another KProgressBar's hierarchy
        // appears in the same array, after its ancestor.
        return go.GetComponentsInChildren<KProgressBar>(includeInactive);
    }
}
