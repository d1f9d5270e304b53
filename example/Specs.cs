// The example host's per-scene contents: what each manager adds to the common stage objects.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public partial class SceneHost
{
	/// <summary>
	/// Run("Sc00_Light", 3) gives Sc00_Light_01, Sc00_Light_02 and Sc00_Light_03, the same
	/// numbering NameOf uses for array fields.
	/// </summary>
	static IEnumerable<string> Run(string name, int count) { return Enumerable.Range(1, count).Select(i => name + "_" + i.ToString("00")); }

	/// <summary>
	/// Throws an InvalidCastException if the loaded scene's manager is of another type.
	/// </summary>
	T M<T>() where T : GameManager { return (T)manager; }

	/// <summary>
	/// Switches whichever colliders the object has, 3D and 2D. The name must exist, or Find returns
	/// null and this throws.
	/// </summary>
	void Collider(string name, bool enabled)
	{
		GameObject obj = Find(name);
		if(obj.GetComponent<Collider>() != null) obj.GetComponent<Collider>().enabled = enabled;
		if(obj.GetComponent<Collider2D>() != null) obj.GetComponent<Collider2D>().enabled = enabled;
	}

	/// <summary>Objects that lie in a close-up: taps reach them there, under its blocker.</summary>
	void Into(string up, params GameObject[] objs)
	{
		// Transform.Find with a plain name looks only at up_root's direct children: the spec's ups
		// and the item close-ups. Once moved, Reached's walk up to the UpscreenManager finds these
		// objects and applies the close-up blocker.
		foreach(GameObject obj in objs) obj.transform.parent = up_root.Find(up);
	}

	/// <summary>
	/// The field must hold a UnityEvent, which Fill has already set on every such scene field of
	/// the component.
	/// </summary>
	static void Link(object owner, string field, Action call)
	{
		((UnityEvent)owner.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(owner)).AddListener(call);
	}

	/// <summary>A dial lock: its answer, its dials on it as buttons, its clear and faild.</summary>
	void Lock(MonoBehaviour dial, string answer, Action<int> input, Action clear, Action faild)
	{
		dial.GetType().GetField("answer_text").SetValue(dial, answer);
		dial.GetType().GetField("input_max").SetValue(dial, 4);
		// input_objs is a private field that Fill has already filled, with its length taken from
		// the scene's "input_objs" size.
		GameObject[] dials = (GameObject[])dial.GetType().GetField("input_objs", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dial);
		// Each dial becomes a button that passes its own index and is moved under the lock, so it
		// hides and shows with it.
		for(int i = 0; i < dials.Length; i++) { int num = i; Bind(dials[i], () => input(num)); dials[i].transform.parent = dial.transform; }
		Link(dial, "clear", clear);
		Link(dial, "faild", faild);
	}

	/// <summary>The skewer mini-game: its dishes as buttons in its close-up, its start panel, clear and faild.</summary>
	void MiniGame(St06_MiniGame game, string up, Action clear, Action faild)
	{
		for(int i = 0; i < game.dish_foods.Length; i++) { int num = i; Bind(game.dish_foods[i], () => game.BtnSetFood(num)); }
		Into(up, game.dish_foods);
		// The foods, signs, kira and tutorial start panel all start hidden.
		foreach(GameObject obj in game.foods.Concat(game.sign).Append(game.kira).Append(game.tuto_start)) obj.SetActive(false);
		Link(game, "clear", clear);
		Link(game, "faild", faild);
	}

	/// <summary>
	/// The leading space lets this be appended straight onto another sizes string, as Stage06 does.
	/// </summary>
	static readonly string mini_sizes = " foods:4 dish_foods:6 target_base:6 target_num:6";

	/// <summary>
	/// Keyed by scene name. Load reports a scene missing from this map and builds nothing for it.
	/// </summary>
	static readonly Dictionary<string, Spec> specs = new Dictionary<string, Spec>
	{
		["Title"] = new Spec
		{
			type = typeof(TitleManager), ui = true,
			off = "Lights_01 Lights_02 Exit Bad_End Normal_End True_End Btn_Policy",
			setup = h =>
			{
				foreach(string b in Words("Btn_Start Btn_Select Btn_Start2 Btn_Select2 Btn_Omake Btn_Report Btn_Policy")) h.Collider(b, false);
				// Gives the collider explicit bounds 6 wide and 8 high around the origin.
				h.Find("Actpackage_Sprite").GetComponent<Collider2D>().bounds = new Bounds { min = new Vector3(-3, -4, 0), max = new Vector3(3, 4, 0) };
			},
		},
		["Select"] = new Spec
		{
			type = typeof(SelectManager), ui = true, sizes = "btn_stages:8 btn_bases:8",
			names = string.Join(" ", Enumerable.Range(0, 8).Select(i => "btn_stages[" + i + "]=BtnStage0" + (i + 1))),
			setup = h =>
			{
				SelectManager m = h.M<SelectManager>();
				// The copy keeps each lambda on its own button. Every stage button starts with its
				// collider off.
				foreach(GameObject b in m.btn_stages) { GameObject obj = b; obj.GetComponent<Collider2D>().enabled = false; h.Bind(obj, () => m.BtnStage(obj)); }
				foreach(GameObject b in m.btn_bases) b.GetComponent<UI2DSprite>().color = Color.gray;
			},
		},
		["Opening"] = new Spec
		{
			type = typeof(OpeningManager), sizes = "end_backs:3 end_chara_02:4",
			off = "End_Backs_03 End_Chara_02_04",
		},
		["Stage00"] = new Spec
		{
			type = typeof(Manager00), extra = "0:Sc00_Clear",
		},
		["Stage01"] = new Spec
		{
			type = typeof(Manager01),
			sizes = "sc00_light:6 st01_ototo:4 st01_guide:3 st01_food:6 st01_dish:3 st01_get_food:3",
			names = "st01_guide[0]=St01_Guide",
			extra = "0:Sc00_Poster 1:Sc01_Eaves 2:Sc02_Bench St01_Key_Chain St01_Lock St01_Dust_Top",
			off = "St01_Neko_01 St01_Neko_02 St01_Guide St01_Guide_02 St01_Guide_03 St01_Ototo_02 St01_Ototo_03 St01_Ototo_04 Sc00_Move "
				+ string.Join(" ", Run("Sc00_Light", 6).Concat(Run("St01_Dish", 3)).Concat(Run("St01_Get_Food", 3))),
			nocol = "Sc01_Stand " + string.Join(" ", Run("St01_Food", 6)),
			setup = h =>
			{
				Manager01 m = h.M<Manager01>();
				// Each food button calls InputAction01 with its index, 0 to 5.
				for(int i = 0; i < m.st01_food.Length; i++) { int num = i; h.Bind(m.st01_food[i], () => m.InputAction01(num)); }
			},
		},
		["Stage06"] = new Spec
		{
			type = typeof(Manager06),
			sizes = "st06_kushi:3 st06_ama:4 st06_change_kushi:5 input_objs:4" + mini_sizes,
			names = "st06_drawer_01[0]=St06_Drawer_Open_01 st06_drawer_01[1]=St06_Drawer_Close_01 st06_drawer_02[0]=St06_Drawer_Open_02 "
				+ "st06_drawer_02[1]=St06_Drawer_Close_02 st06_smoke[1]=St06_Smoke st06_ama[0]=St06_Ama",
			extra = "St06_Guide St06_Ototo St06_Kushiya St06_Kushiya_Cook St06_Input_01 St06_Meeting",
			ups = "St06_MiniGame St06_Kushiya_Inside St06_PaperBags",
			off = "St06_Drawer_Open_01 St06_Drawer_Open_02 St06_Kushi_02 St06_Kushi_03 St06_Ama St06_Ama_03 St06_Ama_04 St06_Ama_Kanzashi_01 St06_Ama_Kanzashi_02",
			nocol = "St06_Drawer_Close_02",
			setup = h =>
			{
				Manager06 m = h.M<Manager06>();
				// The dish lies in the first drawer, the chopsticks in the locked second one.
				m.st06_dish.transform.parent = m.st06_drawer_01[0].transform;
				m.st06_chop.transform.parent = m.st06_drawer_02[0].transform;
				// The stall view holds the cook, the two drawers and the dial lock over the second drawer.
				m.st06_input_02.transform.parent = m.st06_input_obj_02.transform;
				h.Into("St06_Kushiya_Inside", m.st06_drawer_01.Concat(m.st06_drawer_02).Append(m.st06_input_obj_02).Append(h.Find("St06_Kushiya_Cook")).ToArray());
				// Each skewer shows the sprite given here: change_kushi[0] shows sprite 3, [1]
				// shows 1, [2] shows 2, [3] shows 0 and [4] shows 4. There is one entry per
				// element of st06_change_kushi's size of 5.
				int[] order = { 3, 1, 2, 0, 4 };
				for(int i = 0; i < m.st06_change_kushi.Length; i++)
				{
					int num = i;
					m.st06_change_kushi[i].GetComponent<SpriteController>().ChangeNum(order[i]);
					h.Bind(m.st06_change_kushi[i], () => m.InputAction01(num));
				}
				m.st06_minigame.timer_limit = 60;
				m.st06_minigame.game_norma = 12;
				m.st06_minigame.add_dish_01 = 6;
				m.st06_minigame.add_dish_02 = 10;
				h.MiniGame(m.st06_minigame, "St06_MiniGame", m.MiniGameClear01, m.MiniGameFaild01);
				// The lock takes its four dials from the "input_objs:4" size.
				h.Lock(m.st06_input_02, "2031", m.InputAction02, m.InputClear02, m.InputFaild02);
			},
		},
		["Stage07"] = new Spec
		{
			type = typeof(Manager07),
			sizes = "answer_label:3 questions:4",
			names = "st07_pass_filp[0]=St07_Pass_01 st07_pass_filp[1]=St07_Pass_02 st07_door[0]=St07_Door questions[1]=BtnAnswer_01 questions[2]=BtnAnswer_02 questions[3]=BtnAnswer_03",
			extra = "St07_Guide St07_Ototo St07_Kushiya St07_Ama St07_Ekaki St07_Gallery",
			ups = "St07_Gallery St07_Portrait",
			off = "St07_Osen St07_Pass_01 Sc05_Move St07_Input_01_Obj St07_Input_02_Obj St07_Kushi St07_Ekaki_Face_01 St07_Ekaki_Face_02",
			setup = h =>
			{
				Manager07 m = h.M<Manager07>();
				// Only the renderer is turned off, so the lantern stays active and tappable.
				m.st07_andon.GetComponent<SpriteRenderer>().enabled = false;
				// Three questions, with the three choices for each spread over answer_text_01 to
				// answer_text_03 by index.
				m.question_text = new[] { "Question towel", "Question eyes", "Question whiskers" };
				m.answer_text_01 = new[] { "Towel 0", "Eyes 0", "Whiskers 0" };
				m.answer_text_02 = new[] { "Towel 1", "Eyes 1", "Whiskers 1" };
				m.answer_text_03 = new[] { "Towel 2", "Eyes 2", "Whiskers 2" };
				// St07_Input_02_Obj starts hidden, so the questions and labels moved under it hide
				// with it.
				foreach(GameObject q in m.questions.Concat(m.answer_label.Select(l => l.gameObject)).Append(m.question_label.gameObject)) q.transform.parent = m.st07_input_02_obj.transform;
				// BtnAnswer_01 to BtnAnswer_03 come from the names map for questions[1] to
				// questions[3]. questions[0] keeps its rule name. The copied name keeps each
				// lambda's own argument.
				for(int i = 1; i <= 3; i++) { string name = "BtnAnswer_0" + i; h.Bind(h.Find(name), () => m.InputAction02(name)); }
				SoftKeyboard keyboard = m.st07_input_01_obj.AddComponent<SoftKeyboard>();
				// The keyboard is not a manager field, so its fields are filled here. The
				// "Keyboard_" prefix turns input_label into "Keyboard_Input_Label".
				h.Fill(keyboard, "Keyboard_", h.sizes_now, new Dictionary<string, string>());
				keyboard.input_label.transform.parent = keyboard.transform;
				keyboard.init_text = "???";
				keyboard.reset_flg = true;
				keyboard.answer_text = new[] { "ANDON" };
				Link(keyboard, "clear", m.InputClear01);
				Link(keyboard, "faild", m.InputFaild01);
				// One button per letter, Key_A to Key_Z, each typing its own letter. Key_Check
				// calls TextCheck.
				foreach(char c in "ABCDEFGHIJKLMNOPQRSTUVWXYZ") { string key = c.ToString(); h.Bind(h.Button("Key_" + key, keyboard.transform), () => keyboard.TextInput(key)); }
				h.Bind(h.Button("Key_Check", keyboard.transform), keyboard.TextCheck);
			},
		},
		["Stage08"] = new Spec
		{
			type = typeof(Manager08),
			sizes = "st08_ohineri:3 st08_tanukichi:3 st08_ame:4 st08_book_page:4 sc00_light:6 input_objs:3",
			names = "st08_ohineri[0]=St08_Ohineri_02 st08_ohineri[1]=St08_Ohineri_01 st08_neko[0]=St08_Neko st08_tanukichi[0]=St08_Tanukichi",
			extra = "St08_Guide St08_Uriko St08_Kusuri St08_Kushiya 7:Sc07_Stage Up_Ohineri_01 Up_Book_02 St08_Osen St08_Ama",
			ups = "St08_Open_Book St08_Open_Ohineri Sc07_Counter Sc07_Stage St08_LastFirework",
			off = "St08_Ohineri_01 St08_Ohineri_03 St08_Neko_02 St08_Tanukichi_03 St08_Kushi Sc07_Counter St08_Book_Page_03 St08_Book_Page_04 "
				+ "Order_Obj Order_Base Order_Text Btn_Order",
			nocol = "St08_Origami_02 Sc07_Drawer_Close",
			setup = h =>
			{
				Manager08 m = h.M<Manager08>();
				// The paper twist shows with the rain; the second origami lies in the locked drawer.
				m.st08_ohineri[0].transform.parent = m.st08_ohineri[1].transform;
				m.st08_origami[1].transform.parent = m.up_screen.sc07_drawer_open[0].transform;
				// These item close-ups were made in BuildRooms from Items.json. If a name is not
				// there, Find returns null and this throws.
				h.Find("Up_Ohineri_01").transform.parent = h.Find("item_ohineri_01").transform;
				h.Find("Up_Book_02").transform.parent = h.Find("item_book_02").transform;
				h.Into("St08_Open_Book", m.st08_book_page);
				// The counter holds the first origami, the dial lock and the drawer; the room has no drawer of its own here.
				m.st08_input_01.transform.parent = m.st08_input_obj_01.transform;
				h.Into("Sc07_Counter", m.st08_origami[0], m.st08_input_obj_01, m.up_screen.sc07_drawer_open[0], m.up_screen.sc07_drawer_open[1]);
				// With tappable set, Find picks the room's Sc07_Drawer, which has a collider, over
				// the close-up of the same name.
				h.Find("Sc07_Drawer", true).SetActive(false);
				// Pages 1 to 3 are buttons that pass their own number. Page 0 is not bound.
				for(int i = 1; i <= 3; i++) { int page = i; h.Bind(m.st08_book_page[i], () => m.NextPage(page)); }
				// The answer screen: its parts under order_obj, its buttons UI.
				foreach(GameObject part in new[] { m.order_base, m.order_text, m.btn_order }) part.transform.parent = m.order_obj.transform;
				h.Bind(h.Button("Btn_Yes", m.btn_order.transform), m.BtnYes);
				h.Bind(h.Button("Btn_No", m.btn_order.transform), m.BtnNo);
				// Both locks take their three dials from the "input_objs:3" size.
				h.Lock(m.st08_input_01, "123", m.InputAction01, m.InputClear01, m.InputFaild01);
				h.Lock(m.st08_input_02, "321", m.InputAction02, m.InputClear02, m.InputFaild02);
			},
		},
		["Ending"] = new Spec
		{
			type = typeof(EndingManager), sizes = "end_backs:4 end_chara_01:3 end_chara_02:4 end_chara_03:3 ending_texts:3",
			off = "Result_Obj Ending_Logo Btn_Home Result_Review Result_Sns Btn_Stamp "
				+ string.Join(" ", Run("End_Backs", 4).Skip(1).Concat(Run("End_Chara_01", 3)).Concat(Run("End_Chara_02", 4)).Concat(Run("End_Chara_03", 3)).Concat(Run("Ending_Texts", 3))),
		},
		["Mini"] = new Spec
		{
			type = typeof(MiniManager), sizes = mini_sizes, ups = "MiniGame",
			off = "Clear_Eazy Clear_Normal Clear_Hard Tuto_Show",
			setup = h =>
			{
				MiniManager m = h.M<MiniManager>();
				// The mini-game's dishes go into the MiniGame close-up made from this spec's ups.
				h.MiniGame(m.minigame, "MiniGame", m.MiniGameClear, m.MiniGameFaild);
			},
		},
	};
}
