/*
 * Keeps one string state and pushes it to every IStateChangeable child found once in Awake, again
 * in Start and on each change. Runs in edit mode too.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game.UI
{
	[ExecuteInEditMode]
	public class KButtonStateBunch : UIBehaviour, IStateChangeable
	{
		private List<IStateChangeable> _stateChangeableChildren;

		private string _currentState;

		protected override void Awake()
		{
			CreateStateChangeableList();
			base.Awake();
		}

		protected override void Start()
		{
			UpdateChildrenState();
			base.Start();
		}

		private void CreateStateChangeableList()
		{
			_stateChangeableChildren = KComponentUtil.GetStateChangeableChildren(base.gameObject);
		}

		public string State
		{
			get
			{
				return _currentState;
			}
			set
			{
				// A set while the component is inactive is dropped, and setting the same value
				// again does not push it to children.
				if (_currentState != value && IsActive())
				{
					_currentState = value;
					UpdateChildrenState();
				}
			}
		}

		private void UpdateChildrenState()
		{
			if (_stateChangeableChildren == null)
			{
				return;
			}
			foreach (IStateChangeable stateChangeableChild in _stateChangeableChildren)
			{
				stateChangeableChild.State = _currentState;
			}
		}
	}
}
