using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game.UI
{
    /// <summary>
    /// A toggle carries its own ToggleGroup requirement, so adding this component also adds a
    /// ToggleGroup to the same object.
    /// </summary>
    [RequireComponent(typeof(ToggleGroup))]
    public class KToggle : Toggle, IStateChangeable
    {
        public const string CHILD_CHECKMARK = "checkmark";

        /// <summary>
        /// 位置索引
        /// </summary>
        public int Index;

        /// <summary>
        /// The press and hover handlers are emptied, so the base press and highlight transitions
        /// never run. Clicks still switch the toggle, because OnPointerClick is not overridden.
        /// </summary>
        public override void OnPointerDown(PointerEventData eventData)
        {
            //什么也不做,避免单选时无故隐藏
        }
        public override void OnPointerUp(PointerEventData eventData)
        {
            //什么也不做,避免单选时无故隐藏
        }
        public override void OnPointerEnter(PointerEventData eventData)
        {
            //什么也不做,避免单选时无故隐藏
        }
        public override void OnPointerExit(PointerEventData eventData)
        {
            //什么也不做,避免单选时无故隐藏
        }
        /// <summary>
        /// 根据路径获取节点
        /// </summary>
        public GameObject GetChild(string path)
        {
            // Find returns null for a missing path, so reading gameObject then throws instead of
            // returning null.
            return transform.Find(path).gameObject;
        }

        public List<IStateChangeable> GetStateChangeableChildren()
        {
            List<IStateChangeable> l = new List<IStateChangeable>();
            // Only direct children are scanned. The toggle's own components and deeper descendants
            // are not included.
            foreach (Transform child in transform)
            {
                IStateChangeable[] comps = child.GetComponents<IStateChangeable>();
                l.AddRange(comps);
            }
            return l;
        }
    }
}
