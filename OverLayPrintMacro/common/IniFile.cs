using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace inif
{
	// Windows のプライベートプロファイル（INI）と同じ読み書きを行う（Shift-JIS）
	public class IniFile
	{
		private string path;
		private static readonly Encoding sjis = Encoding.GetEncoding(932);

		public IniFile(string path)
		{
			this.path = path;
		}

		// 無いキーは ""
		public string IniReadValue(string section, string key)
		{
			List<string> lines = ReadLines();
			int s = FindSection(lines, section);
			if (s < 0) return "";
			int k = FindKey(lines, s, key);
			if (k < 0) return "";
			string v = lines[k].Substring(lines[k].IndexOf('=') + 1).Trim();
			if (v.Length > 1 && (v[0] == '"' || v[0] == '\'') && v[v.Length - 1] == v[0]) v = v.Substring(1, v.Length - 2);
			return v;
		}

		// 無いセクション・キーは作り、他の行はそのまま残す
		public void IniWriteValue(string section, string key, string value)
		{
			List<string> lines = ReadLines();
			int s = FindSection(lines, section);
			if (s < 0)
			{
				lines.Add("[" + section + "]");
				lines.Add(key + "=" + value);
			}
			else
			{
				int k = FindKey(lines, s, key);
				if (k >= 0)
				{
					lines[k] = key + "=" + value;
				}
				else
				{
					// セクションの最後の空行でない行の次へ
					int last = s;
					for (int i = s + 1; i < lines.Count && !IsSection(lines[i]); i++)
					{
						if (lines[i].Trim() != "") last = i;
					}
					lines.Insert(last + 1, key + "=" + value);
				}
			}
			StringBuilder sb = new StringBuilder();
			foreach (string l in lines) sb.Append(l).Append("\r\n");
			File.WriteAllText(path, sb.ToString(), sjis);
		}

		private List<string> ReadLines()
		{
			List<string> lines = new List<string>();
			if (!File.Exists(path)) return lines;
			using (StringReader r = new StringReader(File.ReadAllText(path, sjis)))
			{
				string l;
				while ((l = r.ReadLine()) != null) lines.Add(l);
			}
			return lines;
		}

		private static bool IsSection(string line)
		{
			string t = line.Trim();
			return t.StartsWith("[") && t.Contains("]");
		}

		private static int FindSection(List<string> lines, string section)
		{
			for (int i = 0; i < lines.Count; i++)
			{
				if (!IsSection(lines[i])) continue;
				string t = lines[i].Trim();
				if (string.Equals(t.Substring(1, t.IndexOf(']') - 1).Trim(), section.Trim(), StringComparison.OrdinalIgnoreCase)) return i;
			}
			return -1;
		}

		private static int FindKey(List<string> lines, int s, string key)
		{
			for (int i = s + 1; i < lines.Count && !IsSection(lines[i]); i++)
			{
				string t = lines[i].Trim();
				int eq = t.IndexOf('=');
				if (eq > 0 && !t.StartsWith(";") && string.Equals(t.Substring(0, eq).Trim(), key.Trim(), StringComparison.OrdinalIgnoreCase)) return i;
			}
			return -1;
		}
	}
}
