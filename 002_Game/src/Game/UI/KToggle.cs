/*
 * Toggle that shows pointer and enabled states through child IStateChangeable components and shows
 * or hides a "checkmark" child to match isOn. Awake gathers the state children and subscribes to
 * value changes; Start turns off Unity's own transitions, applies "normal" and syncs the
 * checkmark. OnDisable and OnEnable switch between "disable" and "normal".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Game.UI
{
	public partial class KToggle : UnityEngine.UI.Toggle, IKContainer
	{
		public const string CHILD_CHECKMARK = "checkmark";

	    public int Index { get; set; }
		private string _currentState;
		private List<IStateChangeable> _stateChangeableChildren;

		public KToggle()
		{
		}

		protected override void Awake()
		{
			CreateChildren();
			AddEventListener();
			base.Awake();
		}

		protected override void Start()
		{
			transition = Selectable.Transition.None;	//transition设为none,使用自定义state来管理显示状态切换
			toggleTransition = Toggle.ToggleTransition.None;
			SetState("normal");
		    UpdateCheckmark();
			base.Start();
		}

		public override void OnPointerDown(PointerEventData evtData)
		{
			SetState("down");
		}

        public override void OnPointerUp(PointerEventData evtData)
        {
			SetState("normal");
        }

		public override void OnPointerEnter(PointerEventData evtData)
		{
			SetState("over");
		}

		public override void OnPointerExit(PointerEventData evtData)
		{
			SetState("normal");
		}

		protected override void OnDisable()
		{
			base.OnDisable();
			SetState("disable");
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			SetState("normal");
		}

		protected void SetState(string state)
		{
			if (_currentState == state)
			{
				return;
			}
			_currentState = state;

			// The state is recorded even while the children list is null, so a call made before
			// CreateChildren only stores it, and a later call with the same state is skipped.
			if (_stateChangeableChildren == null)
			{
				return;
			}
			//遍历支持state切换的子,切换它们的状态
			foreach (IStateChangeable child in _stateChangeableChildren)
			{
				child.State = _currentState;
			}
		}

		private void CreateChildren()
		{
			_stateChangeableChildren = GetStateChangeableChildren();
		}

		private void AddEventListener()
		{
			onValueChanged.AddListener(OnValueChanged);
		}

		private void OnValueChanged(bool isOn)
		{
			UpdateCheckmark();
		}

		private void UpdateCheckmark()
		{
			// Runs in Start and on every value change, so the checkmark follows isOn whether it
			// changes by click or by setting isOn in code.
			GetChild(CHILD_CHECKMARK).SetActive(isOn);
		}

		public GameObject GetChild(string childPath)
		{
			return KComponentUtil.GetChild(gameObject, childPath, true);
		}

		public T GetChildComponent<T>(string childPath) where T : Component
		{
			return KComponentUtil.GetChildComponent<T>(gameObject, childPath);
		}

		public List<IStateChangeable> GetStateChangeableChildren()
		{
			return KComponentUtil.GetStateChangeableChildren(gameObject);
		}
	}
}
