/*
 * Gives lookup of a child by path, a typed component on it, and the IStateChangeable descendants,
 * all delegated to KComponentUtil on this GameObject. It runs in edit mode too.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game.UI
{
	[ExecuteInEditMode]
	public class KContainer : UIBehaviour, IKContainer
	{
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
