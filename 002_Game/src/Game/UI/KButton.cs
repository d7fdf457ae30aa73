/*
 * A Unity UI button that shows its look through a sibling KButtonStateBunch and shrinks while
 * held. Start turns off the Selectable transition, sets "normal" and hooks onClick to fan out to
 * per-key callbacks. Pointer down, up, enter and exit map to "down", "normal", "over" and
 * "normal". SetState lets only "disable" through while the button is not interactable.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game.UI
{
	public class KButton : Button, IKContainer, IPointerUpHandler, IEventSystemHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
	{
		private readonly Vector2 pivot_middle = new Vector2(0.5f, 0.5f);

		private readonly float scale_time = 0.2f;

		private readonly float scale_press = 0.9f;

		/// <summary>
		/// One entry per key object; OnClickButton passes each callback its key.
		/// </summary>
		private List<KeyValuePair<object, OnClickButtonCallBack>> callbackList = new List<KeyValuePair<object, OnClickButtonCallBack>>();

		private KButtonStateBunch _stateBunch;

		private RectTransform mRectTransform;

		private Vector3 scale_normal;

		protected override void Awake()
		{
			this._stateBunch = base.GetComponent<KButtonStateBunch>();
			this.mRectTransform = base.GetComponent<RectTransform>();
			// Rest scale, read before any tween; a release restores it.
			this.scale_normal = this.mRectTransform.localScale;
			base.Awake();
		}

		public void AddButtonClickListener(OnClickButtonCallBack callBack, object obj)
		{
			foreach (KeyValuePair<object, OnClickButtonCallBack> callback in this.callbackList)
			{
				// An equal key means the add is skipped with a warning, even for a different
				// callback.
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
					// The first entry with an equal key is removed; its callback argument is not
					// compared.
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
			base.transition = Transition.None;
			// The initial "normal" is sent from Start, after the bunch's own Awake has built its
			// child list.
			SetState("normal");
			base.onClick.AddListener(OnClickButton);
			base.Start();
		}

		public override void OnPointerDown(PointerEventData evtData)
		{
			// A down while already "down" leaves a running tween alone. The target is 0.9 on each
			// axis in absolute terms, reached over 0.2 s.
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
				// The tween must die before the scale is reset, or it keeps writing the pressed
				// scale.
				this.mRectTransform.DOKill();
				this.mRectTransform.localScale = scale_normal;
			}
			SetState("normal");
		}

		public override void OnPointerEnter(PointerEventData evtData)
		{
			SetState("over");
		}

		public override void OnPointerExit(PointerEventData evtData)
		{
			// Leaving resets to "normal", which also clears "down" if the pointer was held when it
			// left.
			SetState("normal");
		}

		private void SetState(string state)
		{
			// A disabled button ignores hover and press states; only "disable" applies.
			if (base.interactable || state == "disable")
			{
				this._stateBunch.State = state;
			}
		}

		/// <summary>
		/// The new modifier hides the base property, so a Selectable-typed reference changes
		/// interactable without touching the state.
		/// </summary>
		public new bool interactable
		{
			get
			{
				return base.interactable;
			}
			set
			{
				// The base flag goes first so the following "normal" is not dropped by SetState.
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
