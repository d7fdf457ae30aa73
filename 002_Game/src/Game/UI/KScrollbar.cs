/*
 * Scrollbar whose look is driven by named states passed to child IStateChangeable components
 * instead of Unity transitions, and whose "handle" StateImage is stretched as size changes. Awake
 * sets the direction through an overridable hook, finds the children, subscribes to value changes,
 * then resets value and size to 0 so the handle starts at its own length; each later value change
 * recomputes the stretch.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game.UI
{
	/// <summary>
	/// 实现Scrollbar功能
	/// </summary>
	public abstract class KScrollbar : UnityEngine.UI.Scrollbar, IKContainer
	{
		private string _currentState;
		private GameObject _handleGo;
		private GameObject _handleAreaGo;
		private List<IStateChangeable> _stateChangeableChildren;
		protected KScrollbar()
		{
		}

		protected override void Awake()
		{
			// Subclasses override SetDirection to choose the axis; it runs before children are
			// looked up and before base.Awake.
			SetDirection();	//设置建议计算模式
			CreateChildren();
			AddEventListener();
			base.Awake();

			transition = Selectable.Transition.None;	//transition设为none,使用自定义state来管理显示状态切换
			SetState("normal");
			value = 0;	//因为要根据滑动器的可见区域(Size)计算划过的进度,设为0可以修正Size发生变化时对进度值的影响
			size = 0;
			UpdateHandleSize();	//更新滑动器可见区域(Size)
		}

		protected virtual void SetDirection()
		{
			direction = Direction.LeftToRight;
		}

		private void CreateChildren()
		{
			_handleGo = GetChild("handle");
			_handleAreaGo = GetChild("handleArea");
			_stateChangeableChildren = GetStateChangeableChildren();
		}

		private void AddEventListener()
		{
			//当滚动条"值"改变时,更新滑动器的size
			onValueChanged.AddListener(OnScrollValueChanged);
		}

		private void OnScrollValueChanged(float value)
		{
			UpdateHandleSize();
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
			// Repeated states are ignored, so going from pointer up to pointer exit does not
			// reapply "normal".
			if (state == _currentState)
			{
				return;
			}
			_currentState = state;
			//遍历支持state切换的子,切换它们的状态
			foreach (IStateChangeable child in _stateChangeableChildren)
			{
				child.State = state;
			}
		}

		//根据可视长度与滚动条总长度的比例,来调整Scrollbar的伸缩比例
		public void UpdateHandleSize()
		{
			// Scale is (area length * size + handle length) / handle length: area 200, handle 20,
			// size 0.5 gives (100 + 20) / 20 = 6, and size 0 gives 1. Without a StateImage on the
			// handle nothing changes.
			var handleImage = _handleGo.GetComponent<StateImage>();

			if (handleImage != null)
			{
				var handleAreaRectTransform = _handleAreaGo.GetComponent<RectTransform>();
				var handleRectTransform = _handleGo.GetComponent<RectTransform>();

				if (direction == Direction.LeftToRight || direction == Direction.RightToLeft)
				{
					var w = handleRectTransform.sizeDelta.x;
					var v = handleAreaRectTransform.sizeDelta.x * size + w;
					handleImage.ScaleX = v / w;
				}
				else
				{
					var h = handleRectTransform.sizeDelta.y;
					var v = handleAreaRectTransform.sizeDelta.y * size + h;
					handleImage.ScaleY = v / h;
				}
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
