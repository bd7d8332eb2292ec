using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helpers: every test starts from an empty engine and empty saved data, and builds the objects
/// its scene would hold, inactive, with their inspector fields filled, before activating them.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
	}

	/// <summary>An inactive object with the component; unset inspector references get fresh objects.</summary>
	protected static T Make<T>(string name = null) where T : Component
	{
		GameObject go = new GameObject(name ?? typeof(T).Name);
		go.SetActive(false);
		T component = (T)go.AddComponent(typeof(T));
		Fill(component);
		return component;
	}

	/// <summary>Gives every unset GameObject, component, material, sprite, texture and clip field a fresh object
	/// (and the fresh components' own fields too). A fresh game script sits on an inactive object, so
	/// it runs no Awake, Start or Update of its own unless the test activates it.</summary>
	protected static void Fill(object component, int depth = 0)
	{
		foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(component) != null) continue;
			Type t = f.FieldType;
			if (t == typeof(GameObject)) f.SetValue(component, new GameObject(f.Name));
			else if (typeof(Component).IsAssignableFrom(t))
			{
				GameObject holder = new GameObject(f.Name);
				holder.SetActive(t.Assembly != typeof(GameObject).Assembly && typeof(MonoBehaviour).IsAssignableFrom(t) ? false : true);
				Component fresh = holder.AddComponent(t);
				f.SetValue(component, fresh);
				if (depth < 2) Fill(fresh, depth + 1);
			}
			else if (t == typeof(Material)) f.SetValue(component, new Material { name = f.Name });
			else if (t == typeof(Sprite)) f.SetValue(component, new Sprite(f.Name));
			else if (typeof(Texture).IsAssignableFrom(t)) f.SetValue(component, new Texture2D { name = f.Name });
			else if (t == typeof(AudioClip)) f.SetValue(component, new AudioClip(f.Name, 1f));
		}
	}

	protected static void Activate(Component c)
	{
		c.gameObject.SetActive(true);
	}

	protected static GameObject[] Objects(int count, string name)
	{
		GameObject[] objects = new GameObject[count];
		for (int i = 0; i < count; i++) objects[i] = new GameObject(name + i);
		return objects;
	}

	protected static T[] With<T>(GameObject[] objects) where T : Component
	{
		return Array.ConvertAll(objects, o => (T)o.AddComponent(typeof(T)));
	}
}
