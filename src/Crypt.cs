/*
 * Turns a stored Base64 value back into UTF-8 text, and gives an empty string for null, empty or
 * malformed Base64 input.
 */
using System;
using System.Text;

public static class Crypt {
    /// <summary>
    /// 保存されたID(Base64)を戻す。空または読めない値は空
    /// </summary>
    public static string Decrypt(string text) {
        if(string.IsNullOrEmpty(text)) { return string.Empty; }
        try {
            return Encoding.UTF8.GetString(Convert.FromBase64String(text));
        } catch(FormatException) {
            return string.Empty;
        }
    }
}
