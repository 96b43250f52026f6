using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the text tables, Resources/text_N.csv: a line "id,text" each, the text quoted where it
/// holds a comma. A sheet is loaded once.
/// </summary>
public class CSVReader
{
	static readonly Dictionary<int, string[][]> sheets = new Dictionary<int, string[][]>();

	public static string[][] sheet(int nb)
	{
		if (!sheets.TryGetValue(nb, out string[][] grid))
		{
			TextAsset tt = Resources.Load<TextAsset>("text_" + nb);
			grid = SplitCsvGrid(tt == null ? string.Empty : tt.text);
			sheets[nb] = grid;
		}
		return grid;
	}

	// One row a non-blank line.
	public static string[][] SplitCsvGrid(string text)
	{
		List<string[]> rows = new List<string[]>();
		foreach (string line in text.Split('\n'))
		{
			if (line.Trim().Length > 0) { rows.Add(SplitCsvLine(line.TrimEnd('\r'))); }
		}
		return rows.ToArray();
	}

	// Commas split the cells, except inside quotes; "" inside quotes is one quote.
	public static string[] SplitCsvLine(string line)
	{
		List<string> cells = new List<string>();
		string ee = string.Empty;
		bool quoted = false;
		for (int ii = 0; ii < line.Length; ii++)
		{
			if (line[ii] == '"' && quoted && ii + 1 < line.Length && line[ii + 1] == '"') { ee += '"'; ii++; }
			else if (line[ii] == '"') { quoted = !quoted; }
			else if (line[ii] == ',' && !quoted) { cells.Add(ee); ee = string.Empty; }
			else { ee += line[ii]; }
		}
		cells.Add(ee);
		return cells.ToArray();
	}

	// Sheet 1's first rows × cols cells: cells joined by '|', rows by newlines.
	public static string DebugOutputGrid(int cols, int rows)
	{
		string[][] grid = sheet(1);
		List<string> lines = new List<string>();
		for (int ii = 0; ii < rows && ii < grid.Length; ii++)
		{
			lines.Add(string.Join("|", grid[ii], 0, Math.Min(cols, grid[ii].Length)));
		}
		return string.Join("\n", lines);
	}
}
