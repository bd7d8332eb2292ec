// Stand-in for Easy Save 2 (ES2): a working file store under Application.persistentDataPath.
// "file.txt?tag=T" names a value T inside file.txt (kept as JSON of tag to value).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
	static void Split(string path, out string file, out string tag)
	{
		int q = path.IndexOf("?tag=", StringComparison.Ordinal);
		file = Path.Combine(Application.persistentDataPath, q < 0 ? path : path.Substring(0, q));
		tag = q < 0 ? null : path.Substring(q + 5);
	}

	static Dictionary<string, string> Read(string file)
	{
		return File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
	}

	public static void Save<T>(T value, string path)
	{
		Split(path, out string file, out string tag);
		Dictionary<string, string> tags = Read(file);
		tags[tag ?? ""] = Convert.ToString(value, CultureInfo.InvariantCulture);
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllText(file, JsonSerializer.Serialize(tags));
	}

	/// <summary>Throws when the file or the tag is missing, as Easy Save does.</summary>
	public static T Load<T>(string path)
	{
		Split(path, out string file, out string tag);
		if (!Read(file).TryGetValue(tag ?? "", out string value)) throw new InvalidOperationException("ES2: nothing saved at " + path);
		return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
	}

	public static bool Exists(string path)
	{
		Split(path, out string file, out string tag);
		return tag == null ? File.Exists(file) : Read(file).ContainsKey(tag);
	}
}
