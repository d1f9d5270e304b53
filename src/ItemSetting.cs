/*
 * Holds the item descriptions, as pairs of sprite name and text, in a serialisable list stored in
 * a ScriptableObject asset.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アイテムの説明データ(Data/Items.json)
/// </summary>
public class ItemSetting : ScriptableObject {
    public ItemDataList data = new ItemDataList();
}

[System.Serializable]
public class ItemDataList : List<ItemData> {
}

[System.Serializable]
public class ItemData {
    public string sprite_name; // アイテム名(スプライト名)
    public string text; // 説明文
}
