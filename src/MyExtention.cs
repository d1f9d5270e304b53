/*
 * Walks a transform's direct children in order and adds the first T found on each, skipping
 * children without one. An empty list comes back when no child matches.
 */
using System.Collections.Generic;
using UnityEngine;

public static class MyExtention {
    /// <summary>
    /// 直下の子だけのコンポーネントを順に取得(孫は含まない)
    /// </summary>
    public static List<T> GetChildrenWithoutGrandchildren<T>(Transform parent) where T : Component {
        List<T> list = new List<T>();
        foreach(Transform child in parent) {
            T comp = child.GetComponent<T>();
            if(comp != null) { list.Add(comp); }
        }
        return list;
    }
}
