/*
 * A Unity UI button that shows its look through a sibling KButtonStateBunch, driven by the string
 * states "normal", "down", "over" and "disable", and shrinks its RectTransform while pressed.
 * Awake caches the bunch, the RectTransform and the rest scale; Start turns off the Selectable
 * transition and routes onClick to OnClickButton, which calls the callbacks registered per key
 * object. Every state change goes through SetState, which drops all but "disable" while the button
 * is not interactable. Start sets no first state, and leaving the button changes nothing.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game.UI
{
	public class ChangeStateButton : Button, IKContainer, IPointerUpHandler, IEventSystemHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
	{
		private readonly Vector2 pivot_middle = new Vector2(0.5f, 0.5f);

		private readonly float scale_time = 0.2f;

		private readonly float scale_press = 0.9f;

		/// <summary>
		/// Callbacks keyed by an owner object; a click hands each callback its own key.
		/// </summary>
		private List<KeyValuePair<object, OnClickButtonCallBack>> callbackList = new List<KeyValuePair<object, OnClickButtonCallBack>>();

		private KButtonStateBunch _stateBunch;

		private RectTransform mRectTransform;

		private Vector3 scale_normal;

		protected override void Awake()
		{
			this._stateBunch = base.GetComponent<KButtonStateBunch>();
			this.mRectTransform = base.GetComponent<RectTransform>();
			// The scale read here, before any press tween, is what OnPointerUp snaps back to.
			this.scale_normal = this.mRectTransform.localScale;
			base.Awake();
		}

		public void AddButtonClickListener(OnClickButtonCallBack callBack, object obj)
		{
			foreach (KeyValuePair<object, OnClickButtonCallBack> callback in this.callbackList)
			{
				// Keys are compared with object.Equals, so a second add with an equal key is
				// refused even if its callback differs.
				if (object.Equals(callback.Key, obj))
				{
					Debug.LogWarning("object has addListener already");
					return;
				}
			}
			this.callbackList.Add(new KeyValuePair<object, OnClickButtonCallBack>(obj, callBack));
		}

		public void RemoveButtonClickListener(OnClickButtonCallBack callBack, object obj)
		{
			for (int i = 0; i < this.callbackList.Count; i++)
			{
				if (object.Equals(this.callbackList[i].Key, obj))
				{
					// Removal matches the key only, and adds refuse duplicates, so at most one
					// entry goes.
					this.callbackList.RemoveAt(i);
					break;
				}
			}
		}

		public void OnClickButton()
		{
			// A copy is walked, so a callback may add or remove listeners.
			foreach (KeyValuePair<object, OnClickButtonCallBack> callback in this.callbackList.ToArray())
			{
				callback.Value(callback.Key);
			}
		}

		protected override void Start()
		{
			// With the built-in transition off, the look comes only from the state bunch and the
			// scale tween.
			base.transition = Transition.None;
			base.onClick.AddListener(OnClickButton);
			base.Start();
		}

		public override void OnPointerDown(PointerEventData evtData)
		{
			// Skipping while already "down" keeps a repeated down event from restarting the tween.
			// DOScale(0.9f) aims every axis at an absolute 0.9, not 0.9 times the rest scale: from
			// (1,1,1) it reaches (0.9,0.9,0.9) in 0.2 s.
			if (base.interactable && this._stateBunch.State != "down")
			{
				this.mRectTransform.DOScale(scale_press, scale_time);
			}
			SetState("down");
		}

		public override void OnPointerUp(PointerEventData evtData)
		{
			if (base.interactable)
			{
				// The tween is killed first so it cannot overwrite the restored scale on later
				// frames.
				this.mRectTransform.DOKill();
				this.mRectTransform.localScale = scale_normal;
			}
			SetState("normal");
		}

		public override void OnPointerEnter(PointerEventData evtData)
		{
			SetState("over");
		}

		/// <summary>
		/// With an empty handler, "over" or "down" stays shown after the pointer leaves.
		/// </summary>
		public override void OnPointerExit(PointerEventData evtData)
		{
		}

		private void SetState(string state)
		{
			// While not interactable only "disable" gets through, so pointer events cannot change
			// a disabled button's look.
			if (base.interactable || state == "disable")
			{
				this._stateBunch.State = state;
			}
		}

		/// <summary>
		/// Declared with new, so only calls through a ChangeStateButton-typed reference update the
		/// state; a Selectable or Button reference skips it.
		/// </summary>
		public new bool interactable
		{
			get
			{
				return base.interactable;
			}
			set
			{
				// Setting the base first lets SetState("normal") pass the interactable check.
				base.interactable = value;
				if (value)
				{
					SetState("normal");
				}
				else
				{
					SetState("disable");
				}
			}
		}

		public GameObject GetChild(string childPath)
		{
			return KComponentUtil.GetChild(base.gameObject, childPath, true);
		}

		public T GetChildComponent<T>(string childPath) where T : Component
		{
			return KComponentUtil.GetChildComponent<T>(base.gameObject, childPath);
		}

		public List<IStateChangeable> GetStateChangeableChildren()
		{
			return KComponentUtil.GetStateChangeableChildren(base.gameObject);
		}
	}
}
