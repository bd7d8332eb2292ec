// Stand-in for the Unity engine: textures, sprites, materials and Resources.
// Resources reads the game's data under Resources/ beside the program: "<path>.json" is a prefab
// (components by type name with their fields), an image file is a blank texture, a sound file a
// blank clip.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Sprite : Object
	{
		public Sprite() { }
		/// <summary>Host side: a blank sprite of the given name.</summary>
		public Sprite(string name) { this.name = name; }
	}

	/// <summary>Keeps the textures and colours set on it, readable back by property name.</summary>
	public class Material : Object
	{
		public readonly Dictionary<string, Texture> Textures = new Dictionary<string, Texture>();
		public readonly Dictionary<string, Color> Colors = new Dictionary<string, Color>();
		public void SetTexture(string property, Texture texture) { Textures[property] = texture; }
		public Texture GetTexture(string property) { return Textures.TryGetValue(property, out Texture t) ? t : null; }
		public void SetColor(string property, Color color) { Colors[property] = color; }
		public Color GetColor(string property) { return Colors.TryGetValue(property, out Color c) ? c : default(Color); }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
	}

	public static class Resources
	{
		static readonly string[] images = { ".png", ".jpg", ".psd", ".tga" };
		static readonly string[] sounds = { ".wav", ".mp3", ".ogg" };
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		/// <summary>Where the data folder is; by default Resources/ beside the program.</summary>
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

		internal static void Reset() { cache.Clear(); }

		public static Object Load(string path)
		{
			path = path.TrimEnd('/');
			if (cache.TryGetValue(path, out Object cached)) return cached;
			string full = Path.Combine(Root, path);
			string dir = Path.GetDirectoryName(full);
			Object result = null;
			if (File.Exists(full + ".json")) result = LoadPrefab(full + ".json");
			else if (Directory.Exists(dir))
			{
				string file = Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(full));
				string ext = file == null ? null : Path.GetExtension(file).ToLowerInvariant();
				// Any other file, such as a .txt, gives null here and is dropped by LoadAll, while
				// Unity loads a text file as a TextAsset.
				if (images.Contains(ext)) result = new Texture2D { name = Path.GetFileName(full) };
				else if (sounds.Contains(ext)) result = new AudioClip { name = Path.GetFileName(full) };
			}
			if (result != null) cache[path] = result;
			return result;
		}

		public static Object[] LoadAll(string folder)
		{
			string dir = Path.Combine(Root, folder.TrimEnd('/'));
			if (!Directory.Exists(dir)) return new Object[0];
			return Directory.GetFiles(dir).Select(f => Path.GetFileNameWithoutExtension(f)).Distinct()
				.OrderBy(n => n, StringComparer.Ordinal)
				.Select(n => Load(folder.TrimEnd('/') + "/" + n)).Where(o => o != null).ToArray();
		}

		static GameObject LoadPrefab(string file)
		{
			GameObject prefab = new GameObject(Path.GetFileNameWithoutExtension(file), true);
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
			{
				foreach (JsonProperty component in doc.RootElement.EnumerateObject())
				{
					Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(component.Name)).FirstOrDefault(t => t != null);
					Component c = prefab.AddComponent(type);
					foreach (JsonProperty field in component.Value.EnumerateObject())
					{
						FieldInfo f = type.GetField(field.Name);
						f.SetValue(c, Convert(field.Value, f.FieldType));
					}
				}
			}
			return prefab;
		}

		static object Convert(JsonElement value, Type type)
		{
			if (type == typeof(string)) return value.GetString();
			if (type == typeof(int)) return value.GetInt32();
			if (type == typeof(float)) return value.GetSingle();
			if (type == typeof(bool)) return value.GetBoolean();
			if (type == typeof(Sprite)) return new Sprite(value.GetString());
			if (typeof(Texture).IsAssignableFrom(type)) return new Texture2D { name = value.GetString() };
			if (type == typeof(AudioClip)) return new AudioClip { name = value.GetString() };
			if (type == typeof(Color)) { float[] c = value.EnumerateArray().Select(e => e.GetSingle()).ToArray(); return new Color(c[0], c[1], c[2], c[3]); }
			throw new NotSupportedException("Prefab field of type " + type.Name);
		}
	}
}
