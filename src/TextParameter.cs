/*
 * Serializable dialogue entry: speaker, face, tagged text and colour; the Inspector limits
 * text_position to 0–2.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TextParameter{
	public SelectCharacter character;
	public SelectSituation situation;
	public Sprite face;
	[Range(0, 2)] public int text_position;
	[TextArea(3, 3)]public string text;
	public List<TextTag> tags;
	public Color text_color = Color.white;
}
