// The example host: it does Unity's part for the game's scenes and no more. It builds a scene's objects
// (Scenes.cs), sets the fields the scene would set, loads the scene's data assets, calls the player loop,
// and plays the scene by typed commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;
using UnityEngine.Events;

public partial class SceneHost
{
	public static string data_dir = Path.Combine(AppContext.BaseDirectory, "Data");
	static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

	public GameManager manager;
	public Action<string> output = Console.WriteLine;
	/// <summary>UI buttons on scene objects: a tap calls them as NGUI's click would.</summary>
	readonly Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action>();

	public void Load(string scene_name)
	{
		Player.Clear(scene_name);
		buttons.Clear();
		manager = null;
		if(!specs.ContainsKey(scene_name))
		{
			output("[scene] " + scene_name + " loaded (nothing in this build)");
			return;
		}
		Build(scene_name);
		output("[scene] " + scene_name + " loaded");
		Player.Begin();
	}

	public void Frame()
	{
		Player.Frame();
		if(Player.pending_scene != null) Load(Player.pending_scene);
	}

	public void Wait(float seconds)
	{
		for(int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Frame();
	}

	/// <summary>A finger on the object: its button if it has one (while it is active with its collider on), then the game's own tap.</summary>
	public bool Tap(string name)
	{
		GameObject obj = Find(name, true);
		if(obj == null) return false;
		obj = Reached(obj);
		Collider col = obj.GetComponent<Collider>();
		Collider2D col2d = obj.GetComponent<Collider2D>();
		bool on = obj.activeInHierarchy && ((col != null && col.enabled) || (col2d != null && col2d.enabled));
		if(on && buttons.TryGetValue(obj, out Action click)) click();
		Input.Tap(obj);
		Frame();
		return true;
	}

	/// <summary>
	/// What the finger reaches with no geometry: the black screen while its collider is on; a room
	/// object (3D, outside the close-ups) the room blocker while it is up; an object in the close-ups
	/// the close-up blocker while that is up. UI widgets (2D) lie above both blockers.
	/// </summary>
	GameObject Reached(GameObject obj)
	{
		if(manager == null) return obj;
		Collider2D black = manager.ui.top_fade.GetComponent<Collider2D>();
		if(black.enabled && black.gameObject.activeInHierarchy) return black.gameObject;
		if(obj.GetComponent<Collider>() == null) return obj;
		Transform t = obj.transform;
		while(t != null && t != manager.up_screen.transform) t = t.parent;
		GameObject blocker = t == null ? manager.screen.blocker : manager.up_screen.blocker;
		return blocker.activeInHierarchy ? blocker : obj;
	}

	/// <summary>A UI button: a public method of the manager, or of the first component of the named type.</summary>
	public object Press(string target, string arg = null)
	{
		string[] parts = target.Split('.');
		MonoBehaviour mb = parts.Length == 1 ? manager : Player.behaviours.FirstOrDefault(b => b.GetType().Name == parts[0]);
		string method_name = parts[parts.Length - 1];
		int given = arg == null ? 0 : 1;
		MethodInfo method = mb == null ? null : mb.GetType().GetMethods().FirstOrDefault(m => m.Name == method_name
			&& m.GetParameters().Count(p => !p.IsOptional) <= given && given <= m.GetParameters().Length);
		if(method == null) throw new ArgumentException("no button " + target);
		object[] args = method.GetParameters().Select((p, i) => i < given ? Convert(arg, p.ParameterType) : p.DefaultValue).ToArray();
		object result = method.Invoke(mb, args);
		if(result is IEnumerator routine) mb.StartCoroutine(routine);
		Frame();
		return result;
	}

	object Convert(string arg, Type type)
	{
		if(type == typeof(GameObject)) return Find(arg, false);
		return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	/// <summary>By name; for a tap, among the objects that take taps (a close-up and the object that opens it share a name).</summary>
	public GameObject Find(string name, bool tappable = false)
	{
		IEnumerable<GameObject> found = Player.objects.Where(o => o.name == name);
		if(tappable) found = found.Where(o => o.GetComponent<Collider>() != null || o.GetComponent<Collider2D>() != null);
		return found.OrderByDescending(o => o.activeInHierarchy).FirstOrDefault();
	}

	public string Status()
	{
		if(manager == null) return "[" + Player.scene_name + "]";
		ItemManager item = manager.item;
		string items = item.box_state == null ? string.Empty : string.Join(", ", item.box_state.Where(s => s != string.Empty)
			.Select(s => item.item_state.Contains(s) ? s + (item.item_state.EndsWith("_up") ? "(up)" : "*") : s));
		return string.Format(CultureInfo.InvariantCulture, "[{0} t={1:0.00}] screen {2} | up {3} | text \"{4}\" | gimmic {5} | items {6} | music {7}",
			Player.scene_name, Player.time, manager.screen.now_screen, Or(manager.up_screen.now_up), manager.ui.text.text_labels.text,
			Or(manager.ui.text.text_gimmic), Or(items), Or(AudioController.music));
	}

	static string Or(string s) { return string.IsNullOrEmpty(s) ? "-" : s; }

	public string Show(string name)
	{
		GameObject obj = Find(name);
		if(obj == null) return name + ": none";
		List<string> state = new List<string> { name + ": " + (obj.activeSelf ? "active" : "inactive") + (obj.activeInHierarchy ? "" : " (hidden)") };
		Collider col = obj.GetComponent<Collider>();
		Collider2D col2d = obj.GetComponent<Collider2D>();
		if(col != null) state.Add("collider " + (col.enabled ? "on" : "off"));
		if(col2d != null) state.Add("collider2d " + (col2d.enabled ? "on" : "off"));
		SpriteController sc = obj.GetComponent<SpriteController>();
		if(sc != null) state.Add("sprite " + sc.GetNowSpriteNum());
		UILabel label = obj.GetComponent<UILabel>();
		if(label != null) state.Add("text \"" + label.text + "\"");
		UISprite sprite = obj.GetComponent<UISprite>();
		if(sprite != null) state.Add("sprite \"" + sprite.spriteName + "\"");
		UIWidget widget = obj.GetComponent<UIWidget>();
		if(widget != null) state.Add("color " + widget.color);
		SpriteRenderer sr = obj.GetComponent<SpriteRenderer>();
		if(sr != null) state.Add("renderer " + (sr.enabled ? "on " : "off ") + sr.color);
		state.Add("position " + obj.transform.position);
		return string.Join(", ", state);
	}

	// ---- building ----

	GameObject Make(string name, Transform parent, bool active = true, params Type[] comps)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent;
		obj.SetActive(active);
		foreach(Type t in comps) Add(obj, t);
		return obj;
	}

	Component Add(GameObject obj, Type type)
	{
		Component comp = obj.GetComponent(type) ?? obj.AddComponent(type);
		if(comp is UITweener tween) tween.enabled = false;
		if(comp is SpriteController sc) sc.sprites = Enumerable.Range(0, 10).Select(i => new Sprite { name = "blank" }).ToList();
		return comp;
	}

	T Add<T>(GameObject obj) where T : Component { return (T)Add(obj, typeof(T)); }

	void Bind(GameObject obj, Action click) { buttons[obj] = click; }

	static List<TextEvent> LoadText(string scene_name)
	{
		string path = Path.Combine(data_dir, "Text", scene_name + ".json");
		return File.Exists(path) ? JsonSerializer.Deserialize<List<TextEvent>>(File.ReadAllText(path), json) : new List<TextEvent>();
	}

	static ItemSetting LoadItems()
	{
		return JsonSerializer.Deserialize<ItemSetting>(File.ReadAllText(Path.Combine(data_dir, "Items.json")), json);
	}

	/// <summary>"st01_neko" and 0 give "St01_Neko_01": each part capitalised, an array index as _NN.</summary>
	static string NameOf(string field, int index = -1)
	{
		string name = string.Join("_", field.Split('_').Select(p => p.Length == 0 ? p : char.ToUpperInvariant(p[0]) + p.Substring(1)));
		return index < 0 ? name : name + "_" + (index + 1).ToString("00");
	}

	static IEnumerable<FieldInfo> SceneFields(Type type)
	{
		return type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
			.Where(f => f.IsPublic || f.GetCustomAttribute<SerializeField>() != null);
	}

	/// <summary>
	/// Fills the scene fields of a component by rule: an object a GameObject, an object with the field's
	/// component for a component field, one per index for an array (its length from the scene's sizes),
	/// and a UnityEvent. Objects that already exist under the name are used again.
	/// </summary>
	void Fill(Component owner, string prefix, Dictionary<string, int> sizes, Dictionary<string, string> names)
	{
		foreach(FieldInfo f in SceneFields(owner.GetType()))
		{
			Type type = f.FieldType;
			Type elem = type.IsArray ? type.GetElementType() : type;
			if(type == typeof(UnityEvent)) { f.SetValue(owner, new UnityEvent()); continue; }
			if(elem != typeof(GameObject) && !typeof(Component).IsAssignableFrom(elem)) continue;
			if(!type.IsArray)
			{
				f.SetValue(owner, Part(prefix + NameOf(f.Name), elem, names, f.Name));
				continue;
			}
			int length = sizes.TryGetValue(f.Name, out int n) ? n : 2;
			Array array = Array.CreateInstance(elem, length);
			for(int i = 0; i < length; i++) array.SetValue(Part(prefix + NameOf(f.Name, i), elem, names, f.Name + "[" + i + "]"), i);
			f.SetValue(owner, array);
		}
	}

	object Part(string name, Type type, Dictionary<string, string> names, string key)
	{
		if(names.TryGetValue(key, out string renamed)) name = renamed;
		GameObject obj = Find(name) ?? Make(name, RoomOf(name));
		foreach(Type t in kit) Add(obj, t);
		if(type == typeof(GameObject)) return obj;
		Component comp = Add(obj, type);
		if(type.Assembly == typeof(GameManager).Assembly && comp is MonoBehaviour) Fill(comp, name + "_", sizes_now, names);
		return comp;
	}
}
