/*
 * Contract for looking up child objects, child components and state-changeable children under a
 * container.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.UI
{
    public interface IKContainer
    {
        GameObject GetChild(string childPath);

        T GetChildComponent<T>(string childPath) where T : Component;

        List<IStateChangeable> GetStateChangeableChildren();
    }
}
