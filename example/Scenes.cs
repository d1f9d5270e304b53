// The example host's scene map: the common stage objects every GameManager scene reads, and per scene
// what its manager adds (array sizes, names the code taps, start states, buttons and event links).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EscapeSystem;
using UnityEngine;
using UnityEngine.Events;

public partial class SceneHost
{
	/// <summary>
	/// One scene's build description. Its string fields are space-separated word lists that Build
	/// reads through Words and Pairs.
	/// </summary>
	class Spec
	{
		public Type type;
		public bool ui;          // the scene's own objects are UI widgets (2D colliders), not 3D objects
		public int start;        // start_location
		public string sizes = "";  // "field:length ..."
		public string names = "";  // "field[i]=Name ..." where the code taps another name than the rule gives
		public string extra = "";  // more objects that the code taps; "3:Name" is in room 3
		public string ups = "";    // the stage's own close-ups
		public string off = "";    // objects inactive at the start
		public string nocol = "";  // objects whose collider is off at the start
		/// <summary>
		/// Runs last in Build, once every object exists, for wiring the word lists cannot express.
		/// </summary>
		public Action<SceneHost> setup = h => { };
	}

	/// <summary>
	/// Part adds the current kit to every object it fills a field with, so any such object can be
	/// tapped, shown and tweened whatever the field's type.
	/// </summary>
	static readonly Type[] kit_3d = { typeof(Collider), typeof(SpriteRenderer), typeof(SpriteController), typeof(TweenAlpha), typeof(TweenPosition), typeof(TweenRotation) };
	static readonly Type[] kit_2d = { typeof(Collider2D), typeof(UI2DSprite), typeof(TweenAlpha) };
	Type[] kit = kit_3d;
	/// <summary>
	/// Kept as a field because Part passes it down when it fills nested components, and Stage07's
	/// setup reuses it for its keyboard.
	/// </summary>
	Dictionary<string, int> sizes_now;
	Transform stage_root;
	/// <summary>
	/// Stays empty until BuildRooms runs. Until then RoomOf puts every object under stage_root.
	/// </summary>
	Transform[] rooms = new Transform[0];
	Transform up_root;

	Transform RoomOf(string name)
	{
		// "Sc04_Door" matches and goes under rooms[4], while "St01_Lock" goes under stage_root.
		// The two digits must name one of the eight rooms, so a name such as "Sc09_X" throws an
		// IndexOutOfRangeException.
		Match m = Regex.Match(name, @"^Sc(\d\d)_");
		return m.Success && rooms.Length > 0 ? rooms[int.Parse(m.Groups[1].Value)] : stage_root;
	}

	void Build(string scene_name)
	{
		Spec spec = specs[scene_name];
		kit = spec.ui ? kit_2d : kit_3d;
		// The main camera is made first, right after Load's Player.Clear, so it is
		// Player.objects[0] when the manager reads it below.
		Make("Main Camera", null, true, typeof(Camera));
		GameObject ui_camera = Make("UI Camera", null, true, typeof(Camera), typeof(UICamera));
		Make("AudioController", null, true, typeof(AudioController));
		stage_root = Make("Stage", null).transform;
		GameObject root = Make("GameManager", null);
		// Adds the scene's own GameManager subclass. The setups cast it back with M<T>.
		manager = (GameManager)root.AddComponent(spec.type);
		manager.main_camera = Player.objects[0];
		manager.ui_camera = ui_camera;
		manager.up_camera = Make("Up Camera", null, true, typeof(Camera));
		BuildUI();
		// Title and Select get the rooms and the common close-ups, but not the stage-only room
		// objects.
		BuildRooms(spec.type != typeof(TitleManager) && spec.type != typeof(SelectManager));
		manager.stage_text = LoadText(scene_name);
		manager.start_location = spec.start;

		// "sc00_light:6" gives sizes_now["sc00_light"] = 6. Array fields not listed here get
		// length 2 in Fill.
		sizes_now = Pairs(spec.sizes).ToDictionary(p => p[0], p => int.Parse(p[1]));
		Dictionary<string, string> names = Pairs(spec.names, '=').ToDictionary(p => p[0], p => p[1]);
		foreach(string ex in Words(spec.extra))
		{
			string[] p = ex.Split(':');
			// "3:Name" goes under rooms[3] and a bare name under stage_root. These are made before
			// Fill, so Part finds them and reuses them instead of making a second object.
			Make(p[p.Length - 1], p.Length == 2 ? rooms[int.Parse(p[0])] : stage_root, true, kit);
		}
		// The empty prefix makes a manager field such as st01_neko look for "St01_Neko". Nested
		// components add their own name and "_" as a prefix.
		Fill(manager, string.Empty, sizes_now, names);
		// These run after Fill because Find has to see the objects. A listed name that was never
		// built makes Find return null and throws.
		foreach(string name in Words(spec.off)) Find(name).SetActive(false);
		foreach(string name in Words(spec.nocol)) Collider(name, false);
		// After the fields: a close-up and the room object that opens it share a name.
		foreach(string up in Words(spec.ups)) Make(up, up_root);
		spec.setup(this);
	}

	/// <summary>
	/// Splits on spaces, newlines and tabs and drops empty entries, so a leading or doubled space
	/// does no harm.
	/// </summary>
	static IEnumerable<string> Words(string s) { return s.Split(new[] { ' ', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries); }
	/// <summary>
	/// Turns "a:3" into { "a", "3" }. Build uses '=' for the names list.
	/// </summary>
	static IEnumerable<string[]> Pairs(string s, char sep = ':') { return Words(s).Select(w => w.Split(sep)); }

	/// <summary>UIManager and its panels, the bars with their buttons, BtnManager and ItemManager.</summary>
	void BuildUI()
	{
		// Every panel below is parented under this root transform.
		UIManager ui = manager.ui = Make("UI Root", null).AddComponent<UIManager>();
		Transform t = ui.transform;
		BtnManager btn = manager.btn = Make("BtnManager", null).AddComponent<BtnManager>();

		UI_Toolbar tool = ui.tool = Make("Toolbar", t).AddComponent<UI_Toolbar>();
		tool.obj = tool.gameObject;
		tool.top = new UI_Toolbar.Top { obj = Fader("Top_Bar", tool.transform).gameObject };
		// A tap on a bound object calls the given action while the object is active and its
		// collider is on, as SceneHost.Tap checks.
		Bind(Button("Btn_Menu", tool.top.obj.transform), btn.BtnMenu);
		Bind(Button("Btn_Hint", tool.top.obj.transform), btn.BtnHint);
		Transform bottom = Fader("Bottom_Bar", tool.transform).transform;
		tool.bottom = new UI_Toolbar.Bottom
		{
			obj = bottom.gameObject, text_frame = Make("Text_Frame", bottom), chara_frame = Make("Chara_Frame", bottom),
			btn_tap = Button("Btn_Text", bottom), btn_back = Button("Btn_Back", bottom),
		};
		Bind(tool.bottom.btn_tap, btn.BtnText);
		Bind(tool.bottom.btn_back, btn.BtnBack);
		// Hidden, as UI_Toolbar.Init leaves them, for the scenes that never run it.
		tool.bottom.btn_tap.SetActive(false);
		tool.bottom.btn_back.SetActive(false);
		GameObject move = Make("Move", bottom);
		tool.move = new UI_Toolbar.Move { obj = move, btn_left = Button("Btn_Left", move.transform), btn_right = Button("Btn_Right", move.transform), btn_center = Button("Btn_Center", move.transform) };
		Bind(tool.move.btn_left, () => btn.BtnMove("left"));
		Bind(tool.move.btn_right, () => btn.BtnMove("right"));
		Bind(tool.move.btn_center, () => btn.BtnMove("center"));
		ItemManager item = manager.item = Make("ItemManager", bottom).AddComponent<ItemManager>();
		item.item_sprite = new UISprite[6];
		for(int i = 0; i < item.item_sprite.Length; i++)
		{
			// Copied per pass so that each lambda keeps its own index. Capturing i would hand 6 to
			// all six boxes.
			int num = i;
			// The six boxes are named Item_Box_01 to Item_Box_06.
			item.item_sprite[i] = Button("Item_Box_" + (i + 1).ToString("00"), item.transform).AddComponent<UISprite>();
			Bind(item.item_sprite[i].gameObject, () => btn.BtnItem(num));
		}
		// Loaded here because BuildRooms, which runs after BuildUI, makes one close-up per item in
		// item_setting.data.
		item.item_setting = LoadItems();

		ui.menu = Make("Menu", t).AddComponent<UI_Menu>();
		// The menu panel and the joint panel start inactive, while the hint and clear panels start
		// active.
		ui.menu.obj = Make("Menu_Panel", ui.menu.transform, false);
		ui.menu.close = Button("Btn_Menu_Close", ui.menu.obj.transform);
		Bind(ui.menu.close, manager.MenuClose);
		ui.menu.st_num_01 = Make("Menu_Stage_Num", ui.menu.obj.transform).AddComponent<UISprite>();
		ui.joint = Make("Joint", t).AddComponent<UI_Joint>();
		ui.joint.obj = Make("Joint_Panel", ui.joint.transform, false);
		ui.joint.st_num_01 = Make("Joint_Stage_Num", ui.joint.obj.transform).AddComponent<UISprite>();
		ui.hint = Make("Hint", t).AddComponent<UI_Hint>();
		ui.hint.obj = Make("Hint_Panel", ui.hint.transform);
		ui.hint.hint_labels = new[] { "Hint_01", "Hint_02", "Hint_Answer" }.Select(n => Make(n, ui.hint.obj.transform).AddComponent<UILabel>()).ToArray();
		ui.clear = Make("Clear", t).AddComponent<UI_Clear>();
		ui.clear.obj = Make("Clear_Panel", ui.clear.transform);
		ui.text = Make("Text", t).AddComponent<UI_Text>();
		ui.text.text_labels = Make("Text_Label", tool.bottom.text_frame.transform).AddComponent<UILabel>();

		UI_Character chara = ui.chara = Make("Character", t).AddComponent<UI_Character>();
		chara.chara_left = Make("Chara_Left", chara.transform).AddComponent<UI2DSprite>();
		chara.chara_right = Make("Chara_Right", chara.transform).AddComponent<UI2DSprite>();
		chara.chara_center = Make("Chara_Center", chara.transform).AddComponent<UI2DSprite>();
		// Left and right speakers sit 2 units either side of the centre one.
		chara.chara_left.transform.localPosition = new Vector3(-2, 0, 0);
		chara.chara_right.transform.localPosition = new Vector3(2, 0, 0);
		chara.name_frame = tool.bottom.chara_frame;
		chara.name_labels = Make("Name_Label", chara.name_frame.transform).AddComponent<UILabel>();
		chara.name_text = chara.name_frame.AddComponent<UI_SpriteController>();
		chara.setting = new List<UI_Character.Character>
		{
			Speaker(chara, "Ototo", SelectCharacter.Ototo, Color.white),
			Speaker(chara, "Guide", SelectCharacter.Guide, new Color(0.6f, 0.8f, 1f)),
		};

		ui.mid_fade = Fader("Mid_Fade", t);
		// Made after the middle fade. Reached checks only this top fade's collider to decide
		// whether the black screen takes a tap.
		ui.top_fade = Fader("Top_Fade", t);
		// The black screen's collider: on at the start, as the scene opens black.
		Add<Collider2D>(ui.top_fade.gameObject);
		ui.text_dl = Make("HintTextDL", t).AddComponent<HintTextDL>();
	}

	UI_Character.Character Speaker(UI_Character chara, string name, SelectCharacter tag, Color color)
	{
		// The speaker object starts inactive, and its face child is active, so the face shows once
		// the speaker is shown.
		GameObject obj = Make("Chara_" + name, chara.transform, false, typeof(UI2DSprite));
		return new UI_Character.Character { name = name, tag = tag, chara_color = color, chara_obj = obj, chara_face = Make("Face_" + name, obj.transform, true, typeof(UI2DSprite)).GetComponent<UI2DSprite>() };
	}

	GameObject Button(string name, Transform parent)
	{
		// A button has only a 2D collider, so Reached returns it unchanged and the room and
		// close-up blockers never catch it.
		return Make(name, parent, true, typeof(Collider2D), typeof(UI2DSprite));
	}

	UI_Fade Fader(string name, Transform parent)
	{
		GameObject obj = Make(name, parent, true, typeof(UI2DSprite));
		UI_Fade fade = obj.AddComponent<UI_Fade>();
		// Add disables the tween as it adds it, so the fade does not play until the game enables
		// it.
		fade.tween = Add<TweenAlpha>(obj);
		return fade;
	}

	/// <summary>ScreenManager with its eight rooms and the common room objects; UpscreenManager with the common close-ups.</summary>
	void BuildRooms(bool stage)
	{
		ScreenManager screen = manager.screen = Make("ScreenManager", null).AddComponent<ScreenManager>();
		// Both blockers start inactive, so Reached passes taps through until the game shows one.
		screen.blocker = Make("Blocker", screen.transform, false, typeof(Collider));
		// Eight rooms, Screen_00 to Screen_07, all inactive at the start. RoomOf indexes this
		// array.
		rooms = Enumerable.Range(0, 8).Select(i => Make("Screen_" + i.ToString("00"), screen.transform, false).transform).ToArray();
		screen.screens = rooms.Select(r => r.gameObject).ToArray();
		UpscreenManager up = manager.up_screen = Make("UpscreenManager", null).AddComponent<UpscreenManager>();
		up_root = up.transform;
		up.blocker = Make("Blocker", up_root, false, typeof(Collider));
		up.limiter = Make("Limiter", up_root, false);
		Transform common = Make("Common", up_root).transform;
		int n = 0;
		foreach(string name in new[] { "TextUp", "Sc00_Sink", "Sc01_Dust", "Sc01_TeaShop", "Sc01_Cabinet", "Sc04_Wall", "Sc05_Drawer", "Sc07_Drawer" })
		{
			// The close-ups are spread along x, 10 apart from 100: TextUp sits at 100 and
			// Sc07_Drawer at 170. The item close-ups continue from 180.
			Make(name, common).transform.localPosition = new Vector3(100 + 10 * n++, 0, 0);
		}
		// Each close-up is named by its item's sprite_name. The Stage08 setup finds them by those
		// names.
		foreach(ItemData data in manager.item.item_setting.data) Make(data.sprite_name, up_root).transform.localPosition = new Vector3(100 + 10 * n++, 0, 0);
		Transform Up(string name) { return common.Find(name); }
		// Always uses the 3D kit, even in UI scenes, since these are room and close-up objects.
		GameObject Obj(string name, Transform parent, bool active = true) { return Make(name, parent, active, kit_3d); }
		// In each open/close pair, the open state starts hidden and the closed one shown.
		up.sc00_faucet_open = new[] { Obj("Sc00_Faucet_Open", Up("Sc00_Sink"), false), Obj("Sc00_Faucet_Close", Up("Sc00_Sink")) };
		up.sc00_handle_open = new[] { Obj("Sc00_Handle_Open", Up("Sc00_Sink"), false), Obj("Sc00_Handle_Close", Up("Sc00_Sink")) };
		up.sc01_garbage_open = new[] { Obj("Sc01_Garbage_Open", Up("Sc01_Dust"), false), Obj("Sc01_Garbage_Close", Up("Sc01_Dust")) };
		up.sc05_drawer_open = new[] { Obj("Sc05_Drawer_Open", Up("Sc05_Drawer"), false), Obj("Sc05_Drawer_Close", Up("Sc05_Drawer")) };
		up.sc07_drawer_open = new[] { Obj("Sc07_Drawer_Open", Up("Sc07_Drawer"), false), Obj("Sc07_Drawer_Close", Up("Sc07_Drawer")) };
		up.sc01_flog = Obj("Sc01_Flog", Up("Sc01_TeaShop"));
		up.sc01_flog_face = Obj("Sc01_Flog_Face", Up("Sc01_TeaShop"));
		up.sc01_flog_bubble = new[] { Obj("Sc01_Flog_Bubble_01", Up("Sc01_TeaShop")), Obj("Sc01_Flog_Bubble_02", Up("Sc01_TeaShop"), false) };
		Obj("Sc01_TeaCabinet", Up("Sc01_TeaShop"));
		Obj("Sc01_Cabinet_Close", Up("Sc01_Cabinet"));
		up.sc01_cabinet_lock = new[] { Obj("Sc01_Cabinet_Lock_01", Up("Sc01_Cabinet")), Obj("Sc01_Cabinet_Lock_02", Up("Sc01_Cabinet")) };
		up.sc01_kaeru = new[] { Obj("Sc01_Kaeru_01", Up("Sc01_Cabinet")), Obj("Sc01_Kaeru_02", Up("Sc01_Cabinet")), Obj("Sc01_Kaeru_03", Up("Sc01_Cabinet")) };
		up.sc04_wall_sign = new[] { Obj("Sc04_Wall_Sign_01", Up("Sc04_Wall"), false), Obj("Sc04_Wall_Sign_02", Up("Sc04_Wall")) };

		screen.sc01_osen = Obj("Sc01_Osen", rooms[1], false);
		screen.sc04_door = Obj("Sc04_Door", rooms[4]);
		// Both entries are named Sc04_Fortuneteller. Find prefers the active one, the first.
		screen.sc04_fortunereller = new[] { Obj("Sc04_Fortuneteller", rooms[4]), Obj("Sc04_Fortuneteller", rooms[4], false) };
		// Title and Select stop here, before the stage's room objects.
		if(!stage) return;
		foreach(string ex in Words("0:Sc00_Move 0:Sc00_Sink 1:Sc01_Crows 1:Sc01_Kanzashi 1:Sc01_TeaShop 1:Sc01_Dust 1:Sc01_Sign 1:Sc01_Lamp 2:Sc02_Move_01 2:Sc02_Move_02 2:Sc02_Board 3:Sc03_Kusuri 4:Sc04_Move_01 4:Sc04_Move_02 4:Sc04_Lock 4:Sc04_Board 5:Sc05_Move 5:Sc05_Kushiya 5:Sc05_Drawer 6:Sc06_Lamp 7:Sc07_Board 7:Sc07_Drawer"))
		{
			string[] p = ex.Split(':');
			Obj(p[1], rooms[int.Parse(p[0])]);
		}
	}
}
