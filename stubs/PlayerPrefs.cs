// Stand-in for UnityEngine.PlayerPrefs: values kept in memory and, once a path is set, in a text file of
// "key<TAB>value" lines that Save writes and the first read after setting the path loads.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file;

		public static string path
		{
			get { return file; }
			set { file = value; values = null; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (file != null && File.Exists(file))
						foreach (string[] entry in File.ReadAllLines(file).Select(line => line.Split('\t')))
							values[entry[0]] = entry[1];
				}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static int GetInt(string key, int defaultValue) { return HasKey(key) ? int.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue; }

		public static float GetFloat(string key, float defaultValue) { return HasKey(key) ? float.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue; }

		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }

		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }

		public static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, Values.Select(entry => entry.Key + "\t" + entry.Value));
		}
	}
}
