/*
 * The screen counts as a tablet when long side divided by short side is below 1.5: 2048×1536 gives
 * 1.33, while 1334×750 gives 1.78.
 */
using UnityEngine;

public static class DeviceInfo {
    /// <summary>
    /// 画面の長辺/短辺が1.5未満(4:3など)ならタブレット
    /// </summary>
    public static bool IsTablet {
        get {
            float long_side = System.Math.Max(Screen.width, Screen.height);
            float short_side = System.Math.Min(Screen.width, Screen.height);
            return long_side / short_side < 1.5f;
        }
    }
}
