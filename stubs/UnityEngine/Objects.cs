// Stand-in for the Unity engine (UnityEngine): objects, components and the transform tree.
// Only the members the game's scripts call, plus what the example host needs to build a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static implicit operator bool(Object obj)
		{
			// Only null is false here. In Unity a destroyed object is false as well.
			return !ReferenceEquals(obj, null);
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new()
		{
			return new T();
		}
	}

	public class Sprite : Object
	{
	}

	public class GameObject : Object
	{
		bool active = true;
		public readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Player.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			// RequireComponent: the required types come first.
			foreach(RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if(GetComponent(req.type) == null) AddComponent(req.type);
			}
			Component comp = (Component)Activator.CreateInstance(type);
			comp.gameObject = this;
			components.Add(comp);
			if(comp is MonoBehaviour mb) Player.Register(mb);
			return comp;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Transform : Component, IEnumerable
	{
		Transform parent_tf;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localEulerAngles { get; set; }

		public Transform parent
		{
			get { return parent_tf; }
			set
			{
				if(parent_tf != null) parent_tf.children.Remove(this);
				parent_tf = value;
				if(value != null) value.children.Add(this);
			}
		}

		// No rotation or scale: the world position is the sum of the local positions up the tree.
		public Vector3 position
		{
			get { return parent_tf == null ? localPosition : parent_tf.position + localPosition; }
			set { localPosition = parent_tf == null ? value : value - parent_tf.position; }
		}

		public Transform Find(string child_name)
		{
			// This stub matches direct child names only. Unity also accepts a "a/b" path.
			return children.FirstOrDefault(c => c.name == child_name);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public struct Bounds
	{
		public Vector3 min;
		public Vector3 max;
	}

	public class Collider2D : Behaviour
	{
		public Bounds bounds;
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TextAreaAttribute : Attribute
	{
		public TextAreaAttribute(int min_lines, int max_lines) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
