// Stand-in for Unity's PlayerPrefs: kept in PlayerPrefs.txt in the working directory, so that progress
// lasts from one run to the next as on a device. Each value set is printed as "prefs KEY VALUE".
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FILE = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FILE) ? File.ReadAllLines(FILE).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
			Engine.Print("prefs " + key + " " + value);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save()
		{
			File.WriteAllLines(FILE, values.Select(p => p.Key + "\t" + p.Value));
		}
	}
}
