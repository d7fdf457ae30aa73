/*
 * Static helpers for UI hierarchies: finding a child by exact path or, failing that, by name
 * substring across all descendants; reading a component from it; collecting direct children
 * carrying IStateChangeable; and stripping or locating digits in names. KToggleGroup forwards its
 * IKContainer lookups here.
 */
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game.UI
{
    public class KComponentUtil
    {
        /// <summary>
        /// Tries Transform.Find first, which resolves a slash-separated path below the host; only
        /// when that fails does it scan every descendant, inactive ones included, and return the
        /// first whose name contains childName, so "Btn" matches "CloseBtn". The scan starts with
        /// the host itself, so with isIncludeHost false any match whose name equals the host's name
        /// is skipped. Returns null when nothing matches.
        /// </summary>
        public static GameObject GetChild(GameObject host, string childName, bool isIncludeHost = true)
        {
            Transform transform = host.transform.Find(childName);
            if (transform == null)
            {
                //if transform==null , find the child with the "childName".        
                Transform[] transforms = host.GetComponentsInChildren<Transform>(true);
                foreach (Transform tran in transforms)
                {
                    if (tran.name.Contains(childName))
                    {
                        if (isIncludeHost)
                        {
                            return tran.gameObject;
                        }
                        else
                        {
                            if (host.name != tran.name)
                            {
                                return tran.gameObject;
                            }
                        }
                    }
                }
                return null;
            }

            return transform.gameObject;
        }

        /// <summary>
        /// Looks the child up with the host included, then returns its first T; the child must
        /// exist.
        /// </summary>
        public static T GetChildComponent<T>(GameObject host, string childName) where T : Component
        {
            GameObject child = GetChild(host, childName);
            return child.GetComponent<T>();
        }

        /// <summary>
        /// Checks only immediate children in sibling order; children without the component are
        /// skipped, and the result is empty, not null, when none match.
        /// </summary>
        public static List<IStateChangeable> GetStateChangeableChildren(GameObject host)
        {
            List<IStateChangeable> list = new List<IStateChangeable>();
            for (int i = 0; i < host.transform.childCount; ++i)
            {
                Transform trans = host.transform.GetChild(i);
                IStateChangeable stateChangeable =
                    trans.gameObject.GetComponent<IStateChangeable>();
                if (stateChangeable != null)
                {
                    list.Add(stateChangeable);
                }
            }
            return list;
        }

        public static string RemoveNumber(string key)
        {
            // Removes every character the regex treats as a decimal digit, anywhere in the string:
            // "btn_2a3" becomes "btn_a".
            return Regex.Replace(key, @"\d", String.Empty);
        }

        /// <summary>
        /// Skips trailing digits from the end and returns the index of the last non-digit, so the
        /// numeric suffix starts one position later: "item12" gives 3. Returns 0 for an empty or
        /// all-digit string, and also when only the first character is a non-digit.
        /// </summary>
        public static int FindLastNumberIndex(string name)
        {
            for (int i = name.Length - 1; i >= 0; --i)
            {
                if (name[i] == '0' || name[i] == '1' || name[i] == '2' || name[i] == '3' || name[i] == '4' ||
                    name[i] == '5' || name[i] == '6' || name[i] == '7' || name[i] == '8' || name[i] == '9')
                {
                    continue;
                }

                return i;
            }
            return 0;
        }
    }
}
