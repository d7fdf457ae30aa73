/*
 * Extends the toggle group with an indexed list of KToggle members, a tracked selected index and
 * two families of keyed listeners. The list is built from children in Awake and changed through
 * RegisterToggle and UnregisterToggle, each subscribing OnToggleValueChanged to the toggle. That
 * handler recomputes the index as the first toggle in list order that is on and notifies change
 * listeners only when the index moves; toggles turning off notify unselect listeners. Child
 * lookups go to KComponentUtil.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Game.UI
{
    [ExecuteInEditMode]
    public partial class KToggleGroup : ToggleGroup, IKContainer
    {
        /// <summary>
        /// Position in _toggleList of the selected toggle, or -1 when none is on.
        /// </summary>
        private int _selectedIndex = 0;
        private List<KToggle> _toggleList = new List<KToggle>();

        /// <summary>
        /// One entry per owner object, which is passed back to the callback along with the index;
        /// adding a duplicate key is refused.
        /// </summary>
        public List<KeyValuePair<object, OnSelectedIndexChanged>> onSelectedChangedList =
            new List<KeyValuePair<object, OnSelectedIndexChanged>>();

        public List<KeyValuePair<object, OnUnSelectedIndexChanged>> onUnSelectedChangedList =
            new List<KeyValuePair<object, OnUnSelectedIndexChanged>>();

        /// <summary>
        /// Raised after the keyed change listeners, with the same index.
        /// </summary>
        public KComponentEvent<int> onSelectedIndexChanged = new KComponentEvent<int>();

        /// <summary>
        /// The list must be built before the index is computed, since UpdateSelectIndex reads it;
        /// both run before the base group's Awake.
        /// </summary>
        protected override void Awake()
        {
            UpdateToggleList();
            UpdateSelectIndex();
            base.Awake();
        }

        /// <summary>
        /// Rebuilds the list from active KToggle children, keeping only those whose group is not
        /// null, whichever group that is. The listener is removed before being added, so repeated
        /// rebuilds never subscribe the handler twice.
        /// </summary>
        private void UpdateToggleList()
        {
            if (_toggleList != null)
            {
                _toggleList.Clear();
            }

            KToggle[] toggles = GetComponentsInChildren<KToggle>();
            foreach (KToggle toggle in toggles)
            {
                toggle.onValueChanged.RemoveListener(OnToggleValueChanged);
                if (toggle.group != null)
                {
                    _toggleList.Add(toggle);
                    toggle.onValueChanged.AddListener(OnToggleValueChanged);
                }
            }
        }

        /// <summary>
        /// Turning on recomputes the index and fires change events only if it differs, so
        /// re-selecting the current toggle is silent; turning off reports the stored index without
        /// recomputing it.
        /// </summary>
        private void OnToggleValueChanged(bool isOn)
        {
            if (isOn)
            {
                int lastSelectedIndex = _selectedIndex;
                UpdateSelectIndex();
                if (lastSelectedIndex != _selectedIndex)
                {
                    TriggerChangeEvent();
                }
            }
            else
            {
                TriggerUnSelectEvent();
            }
        }

        private void TriggerChangeEvent()
        {
            // Iterates a copy so a callback can add or remove listeners during dispatch.
            foreach (KeyValuePair<object, OnSelectedIndexChanged> kv in onSelectedChangedList.ToArray())
            {
                kv.Value(kv.Key, _selectedIndex);
            }

            onSelectedIndexChanged.Invoke(_selectedIndex);
        }

        /// <summary>
        /// Keyed by obj using object.Equals; a second add for the same obj logs a warning and keeps
        /// the first callback.
        /// </summary>
        public void AddSelectChangeListener(OnSelectedIndexChanged callback, object obj)
        {
            foreach (KeyValuePair<object, OnSelectedIndexChanged> kv in onSelectedChangedList)
            {
                if (object.Equals(kv.Key, obj))
                {
                    Debug.LogWarning("object has addSelectChangeListener already");
                    return;
                }
            }

            onSelectedChangedList.Add(new KeyValuePair<object, OnSelectedIndexChanged>(obj, callback));
        }

        /// <summary>
        /// Removes the first entry whose key equals obj; the callback argument is not compared.
        /// </summary>
        public void RemoveSelectChangeListener(OnSelectedIndexChanged callback, object obj)
        {
            for (int i = 0; i < onSelectedChangedList.Count; ++i)
            {
                if (object.Equals(onSelectedChangedList[i].Key, obj))
                {
                    onSelectedChangedList.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Listeners receive _selectedIndex as stored, which can still be the index of the toggle
        /// going off.
        /// </summary>
        private void TriggerUnSelectEvent()
        {
            foreach (KeyValuePair<object, OnUnSelectedIndexChanged> kv in onUnSelectedChangedList.ToArray())
            {
                kv.Value(kv.Key, _selectedIndex);
            }
        }

        public void AddUnSelectChangeListener(OnUnSelectedIndexChanged callback, object obj)
        {
            foreach (KeyValuePair<object, OnUnSelectedIndexChanged> kv in onUnSelectedChangedList)
            {
                if (object.Equals(kv.Key, obj))
                {
                    Debug.LogWarning("object has addSelectChangeListener already");
                    return;
                }
            }

            onUnSelectedChangedList.Add(new KeyValuePair<object, OnUnSelectedIndexChanged>(obj, callback));
        }

        public void RemoveUnSelectChangeListener(OnUnSelectedIndexChanged callback, object obj)
        {
            for (int i = 0; i < onUnSelectedChangedList.Count; ++i)
            {
                if (object.Equals(onUnSelectedChangedList[i].Key, obj))
                {
                    onUnSelectedChangedList.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Picks the lowest list index whose toggle is on: for [off, on, on] the result is 1; with
        /// none on, or an empty list, it stays -1.
        /// </summary>
        private void UpdateSelectIndex()
        {
            _selectedIndex = -1;
            for (int i = 0; i < _toggleList.Count; ++i)
            {
                KToggle toggle = _toggleList[i];
                if (toggle.isOn)
                {
                    _selectedIndex = i;
                    break;
                }
            }
        }

        public List<KToggle> GetToggleList()
        {
            return _toggleList;
        }

        /// <summary>
        /// Indexes the list directly, so index must be within its count.
        /// </summary>
        public KToggle this[int index]
        {
            get { return _toggleList[index]; }
        }

        public int SelectIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value == _selectedIndex)
                {
                    return;
                }

                // Negative values, -1 included, are rejected; clearing goes through
                // ResetToUnSelect or SetAllTogglesOff.
                if (value < 0)
                {
                    Debug.LogWarning(" Index mustbe equal or larger than 0");
                    return;
                }

                if (_toggleList.Count == 0)
                {
                    Debug.LogWarning("toggleList count is 0");
                    return;
                }

                // The old toggle is turned off only when the stored index lies within the list; -1
                // skips this.
                if (_selectedIndex < _toggleList.Count && _selectedIndex >= 0)
                {
                    _toggleList[_selectedIndex].isOn = false;
                }

                // value must be below the toggle count. The index is stored before isOn is set, so
                // if that raises OnToggleValueChanged it compares against the new index and, when
                // this toggle is the first one on, fires no change event.
                _selectedIndex = value;
                _toggleList[_selectedIndex].isOn = true;
            }
        }

        /// <summary>
        /// Points the toggle at this group, registers it with the base group, appends it to the end
        /// of the list and subscribes the handler; the index is then recomputed without firing
        /// events.
        /// </summary>
        public void RegisterToggle(KToggle toggle)
        {
            toggle.group = this;
            base.RegisterToggle(toggle);
            _toggleList.Add(toggle);
            toggle.onValueChanged.AddListener(OnToggleValueChanged);
            UpdateSelectIndex();
        }

        /// <summary>
        /// Reverse of RegisterToggle; later toggles shift down one index and the selection is
        /// recomputed silently.
        /// </summary>
        public void UnregisterToggle(KToggle toggle)
        {
            toggle.group = null;
            base.UnregisterToggle(toggle);
            _toggleList.Remove(toggle);
            toggle.onValueChanged.RemoveListener(OnToggleValueChanged);
            UpdateSelectIndex();
        }

        public GameObject GetChild(string childPath)
        {
            // Searches from this group's object with the host included.
            return KComponentUtil.GetChild(this.gameObject, childPath, true);
        }

        public T GetChildComponent<T>(string childPath) where T : Component
        {
            return KComponentUtil.GetChildComponent<T>(this.gameObject, childPath);
        }

        public List<IStateChangeable> GetStateChangeableChildren()
        {
            return KComponentUtil.GetStateChangeableChildren(this.gameObject);
        }

        //解决无Toggle选中后，无法再选择的Bug。为选择的时候，SelectIndex=-1 .
        public void ResetToUnSelect()
        {
            // Nothing happens when no toggle is selected. Unity's bool check skips a destroyed
            // toggle, and the index is cleared only after isOn changes, so a listener reached
            // meanwhile sees the old index.
            if (_selectedIndex >= 0)
            {
                KToggle toggle = _toggleList[_selectedIndex];
                if (toggle)
                {
                    toggle.isOn = false;
                }

                _selectedIndex = -1;
            }
        }

        public void SetAllTogglesOff()
        {
            // Cleared before the base call turns toggles off, so any unselect listener reached
            // during it receives -1.
            _selectedIndex = -1;
            base.SetAllTogglesOff();
        }
    }
}
