using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Game.UI
{
    /// <summary>
    /// Listeners receive the param they were registered with, followed by the toggle index.
    /// </summary>
    public delegate void OnSelectedIndexChanged(System.Object param, int index);
    public delegate void OnUnSelectedIndexChanged(System.Object param, int index);

    [RequireComponent(typeof(ToggleGroup))]
    public class KToggleGroup : ToggleGroup, IStateChangeable
    {

        /// <summary>
        /// 选中index改变事件
        /// </summary>
        public List<KeyValuePair<System.Object, OnSelectedIndexChanged>> onSelectedChangedList = new List<KeyValuePair<System.Object, OnSelectedIndexChanged>>();

        /// <summary>
        /// 取消选中index改变事件
        /// </summary>
        public List<KeyValuePair<System.Object, OnUnSelectedIndexChanged>> onUnSelectedChangedList = new List<KeyValuePair<System.Object, OnUnSelectedIndexChanged>>();

        /// <summary>
        /// 选中index改变事件
        /// </summary>
        public KComponentEvent<int> onSelectedIndexChanged = new KComponentEvent<int>();

        /// <summary>
        /// Duplicates are not filtered, so adding the same callback and param twice makes it fire
        /// twice.
        /// </summary>
        public void AddSelectChangeListener(OnSelectedIndexChanged callback, System.Object param = null)
        {
            onSelectedChangedList.Add(new KeyValuePair<System.Object, OnSelectedIndexChanged>(param, callback));
        }

        /// <summary>
        /// A match needs both the param and the callback to be equal. Delegates are equal when they
        /// share target and method.
        /// </summary>
        public void RemoveSelectChangeListener(OnSelectedIndexChanged callback, System.Object param = null)
        {
            KeyValuePair<System.Object, OnSelectedIndexChanged> kv = new KeyValuePair<System.Object, OnSelectedIndexChanged>(param, callback);
            // Remove drops only the first matching pair, so one call undoes one Add.
            if (onSelectedChangedList.Contains(kv))
                onSelectedChangedList.Remove(kv);
        }

        public void AddUnSelectChangeListener(OnUnSelectedIndexChanged callback, System.Object param = null)
        {
            onUnSelectedChangedList.Add(new KeyValuePair<System.Object, OnUnSelectedIndexChanged>(param, callback));
        }

        public void RemoveUnSelectChangeListener(OnUnSelectedIndexChanged callback, System.Object param = null)
        {
            KeyValuePair<System.Object, OnUnSelectedIndexChanged> kv = new KeyValuePair<System.Object, OnUnSelectedIndexChanged>(param, callback);
            if (onUnSelectedChangedList.Contains(kv))
                onUnSelectedChangedList.Remove(kv);
        }

        /// <summary>
        /// 当前选中index
        /// </summary>
        public int SelectIndex;

        /// <summary>
        /// ActiveToggles yields only toggles that are on, so this lists the current picks, not
        /// every member. A member that is not a KToggle makes the cast throw.
        /// </summary>
        public List<KToggle> GetToggleList()
        {
            List<KToggle> toggles = new List<KToggle>();
            foreach (Toggle t in ActiveToggles())
                toggles.Add((KToggle)t);
            return toggles;
        }

        /// <summary>
        /// The index follows child order under this transform, not KToggle.Index. An out-of-range
        /// index throws, and a child without a Toggle gives null.
        /// </summary>
        public KToggle this[int index]
        {
            get { return (KToggle)transform.GetChild(index).GetComponent<Toggle>(); }
        }

        /// <summary>
        /// These take KToggle so that only that type can be added or removed through this overload.
        /// They hide the base methods rather than override them.
        /// </summary>
        public void RegisterToggle(KToggle toggle)
        {
            base.RegisterToggle(toggle);
        }

        public void UnregisterToggle(KToggle toggle)
        {
            base.UnregisterToggle(toggle);
        }

        /// <summary>
        /// 根据名称获取节点
        /// </summary>
        public GameObject GetChild(string path)
        {
            return transform.Find(path).gameObject;
        }

        /// <summary>
        /// Only direct children are scanned, the same as in KToggle.
        /// </summary>
        public List<IStateChangeable> GetStateChangeableChildren()
        {
            List<IStateChangeable> l = new List<IStateChangeable>();
            foreach (Transform child in transform)
            {
                IStateChangeable[] comps = child.GetComponents<IStateChangeable>();
                l.AddRange(comps);
            }
            return l;
        }

        /// <summary>
        /// 重置为没有选中的状态
        /// </summary>
        public void ResetToUnSelect()
        {
            // Only toggles that are on are visited. Toggles that are already off are left
            // untouched.
            IEnumerable<Toggle> toggles = ActiveToggles();
            foreach (Toggle t in toggles)
            {
                if (t.isOn)
                    t.isOn = false;
            }
        }

        /// <summary>
        /// 重置全关闭状态
        /// </summary>
        public void SetAllTogglesOff()
        {
            IEnumerable<Toggle> toggles = ActiveToggles();
            foreach (Toggle t in toggles)
            {
                t.isOn = false;
            }
        }
    }
}
