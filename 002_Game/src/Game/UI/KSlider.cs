/*
 * Slider that shows pointer states through child IStateChangeable components rather than Unity
 * transitions, and mirrors its value into the horizontal scale of the StateImage at
 * "fillArea/fill". Children and the value listener are set up in Awake before base.Awake; Start
 * turns transitions off and applies "normal".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game.UI
{
	public class KSlider : UnityEngine.UI.Slider, IKContainer
	{
		private string _currentState;//当前状态
		private GameObject _fillGo;
		private StateImage _fillImage;
		private List<IStateChangeable> _stateChangeableChildren;
		public KSlider()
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
			SetState("normal");

			base.Start();
		}

		private void CreateChildren()
		{
			_fillGo = KComponentUtil.GetChild(KComponentUtil.GetChild(gameObject, "fillArea", false), "fill", false);
			_fillImage = _fillGo.GetComponent<StateImage>();
			_stateChangeableChildren = GetStateChangeableChildren();
		}

		private void AddEventListener()
		{
			onValueChanged.AddListener(OnSliderValueChange);
		}

		private void OnSliderValueChange(float value)
		{
			// The raw slider value becomes the scale, so with a 0 to 1 range a value of 0.25 shows
			// a quarter-length fill.
			_fillImage.ScaleX = value;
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

		private void SetState(string state)
		{
			// Same-state calls are skipped; the state children are gathered in Awake, before any
			// pointer event arrives.
			if (state == _currentState)
			{
				return;
			}
			_currentState = state;
			//遍历支持state切换的子,切换它们的状态
			foreach (IStateChangeable child in _stateChangeableChildren)
			{
				child.State = _currentState;
			}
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
