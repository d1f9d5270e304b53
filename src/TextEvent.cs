/*
 * Stores a named event and its list of text parameters as an asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class TextEvent : ScriptableObject
{
    public string event_name;
    public List<TextParameter> parameters = new List<TextParameter>();
}
