/*
 * Serializable pair linking a target string to a tag code.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TextTag{
	public string target;
	public string tag_code;
}
