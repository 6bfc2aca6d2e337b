using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// A table read from a CSV text resource: the first line names the columns, and each later line
/// becomes a Hashtable of column name to cell text. A cell may be quoted to hold commas ("" is a
/// quote).
/// </summary>
public class CsvBase
{
	/// <summary>The rows; null until a Load finds its resource.</summary>
	public ArrayList arrayTables;

	public void Load(string path)
	{
		TextAsset asset = Resources.Load(path) as TextAsset;
		if (asset == null)
		{
			Debug.LogError("CsvBase - not found : " + path);
			arrayTables = null;
			return;
		}
		ArrayList rows = new ArrayList();
		List<string> header = null;
		foreach (string line in asset.text.Replace("\r", string.Empty).Split('\n'))
		{
			if (line.Trim().Length == 0)
			{
				continue;
			}
			List<string> cells = SplitLine(line);
			if (header == null)
			{
				header = cells;
				continue;
			}
			Hashtable row = new Hashtable();
			for (int i = 0; i < header.Count; i++)
			{
				row[header[i]] = i < cells.Count ? cells[i] : string.Empty;
			}
			rows.Add(row);
		}
		arrayTables = rows;
	}

	private static List<string> SplitLine(string line)
	{
		List<string> cells = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
			{
				cell.Append('"');
				i++;
			}
			else if (c == '"')
			{
				quoted = !quoted;
			}
			else if (c == ',' && !quoted)
			{
				cells.Add(cell.ToString());
				cell.Clear();
			}
			else
			{
				cell.Append(c);
			}
		}
		cells.Add(cell.ToString());
		return cells;
	}
}
