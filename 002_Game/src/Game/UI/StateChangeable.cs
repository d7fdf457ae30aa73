/*
 * Shows one child object per named state: setting State to a name in stateList deactivates every
 * listed child, activates the one named, records it and applies ScaleX/ScaleY to it. Names not in
 * stateList are ignored and leave the current state as it was. The generic form also fetches a
 * graphic component of a given type from a state's child.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game.UI
{
	public abstract class StateChangeable : UIBehaviour, IStateChangeable
	{
		public string[] stateList;

		public string defaultState;

		protected string _currentState;

		protected float _scaleX = 1f;

		protected float _scaleY = 1f;

		public string State
		{
			get
			{
				return _currentState;
			}
			set
			{
				// An unknown name makes ChangeState return false, so neither the shown child nor
				// the state changes.
				if (ChangeState(value))
				{
					_currentState = value;
				}
			}
		}

		public bool ContainsState(string state)
		{
			// Array.IndexOf throws if stateList is null, so a list must be assigned before State
			// is set.
			return System.Array.IndexOf(stateList, state) != -1;
		}

		private bool ChangeState(string state)
		{
			if (ContainsState(state))
			{
				// All listed children are hidden first, so exactly the chosen one is active
				// afterward.
				HideAllStateGameObject();
				ShowStateGameObject(state);
				// The new state is the current one before its child is scaled.
				_currentState = state;
				UpdateCurrentStateGameObject();
				return true;
			}
			return false;
		}

		private void HideAllStateGameObject()
		{
			for (int i = 0; i < stateList.Length; i++)
			{
				GetStateGameObject(stateList[i]).SetActive(false);
			}
		}

		private void ShowStateGameObject(string state)
		{
			GetStateGameObject(state).SetActive(true);
		}

		protected GameObject GetStateGameObject(string name)
		{
			return KComponentUtil.GetChild(base.gameObject, name, true);
		}

		public virtual float ScaleX
		{
			get
			{
				return _scaleX;
			}
			set
			{
				// A changed scale is reapplied at once to the current state's child; changing
				// state later also applies it.
				if (value != _scaleX)
				{
					_scaleX = value;
					UpdateCurrentStateGameObject();
				}
			}
		}

		public virtual float ScaleY
		{
			get
			{
				return _scaleY;
			}
			set
			{
				if (value != _scaleY)
				{
					_scaleY = value;
					UpdateCurrentStateGameObject();
				}
			}
		}

		protected void UpdateCurrentStateGameObject()
		{
			UpdateScale();
		}

		protected virtual void UpdateScale()
		{
			RectTransform rectTransform = GetStateGameObject(_currentState).GetComponent<RectTransform>();
			// Z is kept at 1; for example ScaleX 2 and ScaleY 0.5 give (2, 0.5, 1).
			rectTransform.localScale = new Vector3(_scaleX, _scaleY, 1f);
		}
	}
	public class StateChangeable<T> : StateChangeable where T : MaskableGraphic
	{
		public T GetCurrentStateUIComponent()
		{
			return GetStateGameObject(_currentState).GetComponent<T>();
		}

		public T GetStateUIComponent(string stateName)
		{
			return GetStateGameObject(stateName).GetComponent<T>();
		}
	}
}
