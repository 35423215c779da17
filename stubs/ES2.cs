// Stand-in for Easy Save 2: a real store, one JSON file per key in Application.persistentDataPath.
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class ES2 {
	static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

	static string file(string key) => Path.Combine(Application.persistentDataPath, key + ".json");

	public static bool Exists(string key) => File.Exists(file(key));

	public static void Save<T>(T value, string key) {
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(file(key), JsonSerializer.Serialize(value, options));
	}

	public static T Load<T>(string key) => JsonSerializer.Deserialize<T>(File.ReadAllText(file(key)), options);

	public static void Delete(string key) => File.Delete(file(key));
}
