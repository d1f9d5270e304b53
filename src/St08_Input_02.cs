/*
 * Each slot in input_objs holds a value that steps through 0 to input_max-1 and wraps back to 0.
 * Each mode shows that value as a sprite number, a colour, a local position or a rotation taken
 * from the matching array. A check joins all values into a string and compares it with
 * answer_text. A match disables the slots' colliders, invokes clear and then blocks further
 * checks. A mismatch invokes faild.
 */
using UnityEngine;
using System;
using UnityEngine.Events;

public class St08_Input_02: MonoBehaviour{

	public enum Mode{
		Sprite,
		Color,
		Position,
		Rotation
	}

	[SerializeField]
	Mode mode;

	[SerializeField]
	GameObject[] input_objs;
	public int[] input_num{ get; set; }
	[SerializeField]
	SpriteController[] change_sprt;
	[SerializeField]
	Vector3[] change_transform;
	[SerializeField]
	Color[] change_color;

	public string answer_text;
	public int input_max;
	public bool autocheck;

	bool clear_flg;
	[SerializeField]
	UnityEvent clear;
	[SerializeField]
	UnityEvent faild;

	void Start(){
		input_num = new int[input_objs.Length];
	}

	/// <summary>
	/// num 100 runs a check, num 101 resets, and any other num is a slot index. With input_max 4,
	/// toggling a slot at 3 sets it to 0.
	/// </summary>
	public void ToggleInput(int num){
		if(num == 100){
			//buttonCheck
			ToggleCheck();
		}else if(num == 101){
			TenkeyReset();
		}else{
			if(input_num[num] == (input_max-1))
				input_num [num] = 0;
			else
				input_num [num] += 1;

			ToggleElement (num);

			if (autocheck)
				ToggleCheck ();
		}
	}

	void ToggleElement(int num){
		//sprite
		if(mode == Mode.Sprite){
			SpriteController sprite = input_objs[num].GetComponent<SpriteController>();
			sprite.ChangeNum(input_num[num]);
		}else if(mode == Mode.Color){
			SpriteRenderer sprite = input_objs[num].GetComponent<SpriteRenderer>();
			// change_color and change_transform are indexed by the slot value, so they need at
			// least input_max entries.
			sprite.color = change_color[input_num[num]];
		}else if(mode == Mode.Position){
			Transform tf = input_objs[num].transform;
			tf.localPosition = change_transform[input_num[num]];
		}else if(mode == Mode.Rotation){
			Transform tf = input_objs[num].transform;
			tf.localEulerAngles = change_transform[input_num[num]];
		}
	}

	public void TenkeyReset(){
		for(var i = 0; i < input_num.Length; i++){
			input_num [i] = 0;
		}
		for(var i = 0; i < input_objs.Length; i++){
			if(mode == Mode.Sprite){
				input_objs[i].GetComponent<SpriteController>().ChangeNum(0);
			}else if(mode == Mode.Color){
				input_objs[i].GetComponent<SpriteRenderer>().color = change_color[0];
			}else if(mode == Mode.Position){
				input_objs[i].transform.localPosition = change_transform[0];
			}else if(mode == Mode.Rotation){
				input_objs[i].transform.localEulerAngles = change_transform[0];
			}
		}
	}

	public void ToggleCheck(){
		string compare_text = String.Empty;
		// Once cleared, later checks return early, so clear fires only once.
		if (clear_flg)
			return;
		for(var i = 0; i < input_num.Length; i++){
			// Values are joined with no separator: slots 1 and 12 give "112", the same as 11 and
			// 2.
			compare_text += input_num [i];
		}

		if(compare_text == answer_text){
			foreach(GameObject obj in input_objs){
				if (obj.GetComponent<Collider> () != null)
					obj.GetComponent<Collider> ().enabled = false;
			}
			clear.Invoke ();
			clear_flg = true;
		}else{
			faild.Invoke ();
		}
	}
}
