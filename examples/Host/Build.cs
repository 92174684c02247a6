using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// What a scene file holds, made in code: objects, components and inspector values. Root objects
/// stay inactive while a builder runs and are switched on in order by Finish, after the generic
/// step has given every still-empty serialized field its blank value, so Awake sees a scene that
/// is fully set.
/// </summary>
public static class B
{
	static readonly List<GameObject> roots = new List<GameObject>();
	static readonly List<bool> rootActive = new List<bool>();

	/// <summary>Holder of the prefabs: inactive and kept across loads, so nothing in it runs.</summary>
	static GameObject prefabs;

	public static GameObject Go(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent == null)
		{
			go.SetActive(false);
			roots.Add(go);
			rootActive.Add(active);
		}
		else
		{
			go.transform.SetParent(parent.transform, false);
			if (!active)
				go.SetActive(false);
		}
		return go;
	}

	public static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static GameObject Tag(GameObject go, string tag)
	{
		go.tag = tag;
		return go;
	}

	public static GameObject Layer(GameObject go, string layer)
	{
		go.layer = LayerMask.NameToLayer(layer);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	public static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
	{
		return Go(name, parent, active).AddComponent<T>();
	}

	public static UILabel Label(string name, GameObject parent, string text, bool active = true)
	{
		UILabel label = Add<UILabel>(name, parent, active);
		label.text = text;
		return label;
	}

	public static UISprite Sprite(string name, GameObject parent, bool active = true)
	{
		return Add<UISprite>(name, parent, active);
	}

	/// <summary>An NGUI button: sprite, collider and the onClick list wired to the handlers.</summary>
	public static UIButton Button(string name, GameObject parent, params EventDelegate.Callback[] onClick)
	{
		GameObject go = Go(name, parent);
		Add<UISprite>(go);
		Add<BoxCollider>(go);
		UIButton button = Add<UIButton>(go);
		foreach (EventDelegate.Callback callback in onClick)
			EventDelegate.Add(button.onClick, callback);
		return button;
	}

	public static UIToggle Toggle(string name, GameObject parent, params EventDelegate.Callback[] onChange)
	{
		GameObject go = Go(name, parent);
		Add<UISprite>(go);
		Add<BoxCollider>(go);
		UIToggle toggle = Add<UIToggle>(go);
		foreach (EventDelegate.Callback callback in onChange)
			EventDelegate.Add(toggle.onChange, callback);
		return toggle;
	}

	public static UISlider Slider(string name, GameObject parent, params EventDelegate.Callback[] onChange)
	{
		GameObject go = Go(name, parent);
		Add<UISprite>(go);
		Add<BoxCollider>(go);
		UISlider slider = Add<UISlider>(go);
		foreach (EventDelegate.Callback callback in onChange)
			EventDelegate.Add(slider.onChange, callback);
		return slider;
	}

	public static T[] Many<T>(int count, Func<int, T> make)
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++)
			items[i] = make(i);
		return items;
	}

	/// <summary>A prefab: an object in the kept, inactive holder, filled like scene objects.</summary>
	public static GameObject Prefab(string name, bool active = true)
	{
		if (prefabs == null)
		{
			prefabs = new GameObject("[Prefabs]");
			prefabs.SetActive(false);
			UnityEngine.Object.DontDestroyOnLoad(prefabs);
		}
		GameObject go = new GameObject(name);
		go.transform.SetParent(prefabs.transform, false);
		if (!active)
			go.SetActive(false);
		return go;
	}

	/// <summary>A blank piece of art (clip, texture, sprite) named as the asset would be.</summary>
	public static T Art<T>(string name) where T : UnityEngine.Object
	{
		return (T)Art(typeof(T), name);
	}

	/// <summary>Clips last a second, so a sound counts as playing for a while.</summary>
	static UnityEngine.Object Art(Type type, string name)
	{
		if (type == typeof(AudioClip))
			return AudioClip.Create(name, 44100, 1, 44100, false);
		UnityEngine.Object art = (UnityEngine.Object)New(type);
		if (art != null)
			art.name = name;
		return art;
	}

	public static T Load<T>() where T : ScriptableObject
	{
		return Resources.Load<T>(typeof(T).Name);
	}

	/// <summary>Ends a builder: blanks for what is still empty, then the roots switch on in the order they were made.</summary>
	public static void Finish()
	{
		foreach (GameObject root in roots)
			Fill(root);
		if (prefabs != null)
			Fill(prefabs);
		for (int i = 0; i < roots.Count; i++)
			if (rootActive[i])
				roots[i].SetActive(true);
		roots.Clear();
		rootActive.Clear();
	}

	/// <summary>
	/// The generic step: every serialized field (public or [SerializeField]) of the components
	/// below root that is still null gets what the scene file would at least hold: a blank object
	/// named after the field for objects, components and art, the database of that type, an empty
	/// array or list, a new [Serializable] value. Game components are left to the builder, except
	/// one on the same object.
	/// </summary>
	public static void Fill(GameObject root)
	{
		List<Component> work = new List<Component>(root.GetComponentsInChildren<Component>(true));
		for (int i = 0; i < work.Count; i++)
		{
			Component c = work[i];
			if (c == null || c is Transform)
				continue;
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(MonoBehaviour).Assembly; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Serialized(f) || f.GetValue(c) != null)
						continue;
					object value = Blank(f.FieldType, f.Name, c, 0);
					if (value == null)
						continue;
					f.SetValue(c, value);
					if (value is Component made && made.gameObject.transform.parent == c.transform)
						work.AddRange(made.GetComponents<Component>());
				}
			}
		}
	}

	static bool Serialized(FieldInfo f)
	{
		if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType))
			return false;
		return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
	}

	static object Blank(Type type, string name, Component owner, int depth)
	{
		if (type == typeof(GameObject))
			return Go(name, owner.gameObject);
		if (type == typeof(Transform))
			return Go(name, owner.gameObject).transform;
		if (typeof(Component).IsAssignableFrom(type))
		{
			if (type.Assembly.GetName().Name == "Game")
				return owner.GetComponent(type);
			Type concrete = type;
			if (type == typeof(Renderer))
				concrete = typeof(MeshRenderer);
			else if (type == typeof(Collider))
				concrete = typeof(BoxCollider);
			if (concrete.IsAbstract)
				return null;
			return Go(name, owner.gameObject).AddComponent(concrete);
		}
		if (typeof(ScriptableObject).IsAssignableFrom(type))
		{
			MethodInfo load = typeof(B).GetMethod("Load").MakeGenericMethod(type);
			return load.Invoke(null, null);
		}
		if (typeof(UnityEngine.Object).IsAssignableFrom(type))
			return Art(type, name);
		if (type.IsArray)
			return Array.CreateInstance(type.GetElementType(), 0);
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			return Activator.CreateInstance(type);
		if (type.IsClass && type != typeof(string) && type.IsDefined(typeof(SerializableAttribute), false) && depth < 4)
		{
			object value = New(type);
			if (value == null)
				return null;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (Serialized(f) && f.GetValue(value) == null && !typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
					f.SetValue(value, Blank(f.FieldType, f.Name, owner, depth + 1));
			return value;
		}
		return null;
	}

	/// <summary>A new instance through its simplest constructor (size 1 where one is asked).</summary>
	static object New(Type type)
	{
		ConstructorInfo best = null;
		foreach (ConstructorInfo ctor in type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			if (best == null || ctor.GetParameters().Length < best.GetParameters().Length)
				best = ctor;
		if (best == null)
			return null;
		ParameterInfo[] ps = best.GetParameters();
		object[] args = new object[ps.Length];
		for (int i = 0; i < ps.Length; i++)
			args[i] = ps[i].ParameterType == typeof(int) ? 1 : ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null;
		return best.Invoke(args);
	}
}
