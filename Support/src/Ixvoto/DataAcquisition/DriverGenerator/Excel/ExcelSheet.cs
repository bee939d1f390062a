/*
 * Holds a sheet's cell text, loaded from a DataTable, as a column-major grid whose first row
 * serves as the column headers, and looks up cells by header name and by key text from one chosen
 * column. BuildFromDataTable must run first: it fills and trims the grid, makes every header
 * non-empty and unique, and records the sizes. BuildFastRowSearch then maps key text to row
 * numbers. The name-based GetElement overloads turn names into indexes through these two
 * dictionaries and then call the index-based overload, which checks bounds and trims.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.GUI;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Excel;

public class ExcelSheet
{
	private Dictionary<string, int> columnIndexes;

	private Dictionary<string, int> rowIndexes;

	/// <summary>
	/// Indexed as [column, row]; row 0 holds the header names that columnIndexes maps to column
	/// numbers.
	/// </summary>
	private string[,] cells;

	private int xDim;

	private int yDim;

	private string sheetName;

	public string SheetName
	{
		get
		{
			return sheetName;
		}
		set
		{
			sheetName = value;
		}
	}

	public int XDim => xDim;

	public int YDim => yDim;

	public ExcelSheet()
	{
	}

	public void BuildFromDataTable(DataTable dataTable)
	{
		int rowCount = dataTable.Rows.Count;
		int columnCount = dataTable.Columns.Count;
		cells = new string[columnCount, rowCount];
		for (int i = 0; i < rowCount; i++)
		{
			DataRow dataRow = dataTable.Rows[i];
			for (int j = 0; j < columnCount; j++)
			{
				// A DBNull value becomes an empty string here, so missing cells read as "" rather
				// than null.
				cells[j, i] = dataRow.ItemArray[j].ToString();
				cells[j, i] = cells[j, i].Trim();
			}
		}
		columnIndexes = new Dictionary<string, int>();
		for (int k = 0; k < columnCount; k++)
		{
			// Needs at least one row: with an empty table, reading row 0 throws
			// IndexOutOfRangeException. An empty header is replaced by a formatted name built from
			// the column number k.
			if (string.IsNullOrEmpty(cells[k, 0]))
			{
				cells[k, 0] = string.Format(StringTable.ReadString(226284), k);
			}
			int suffix = 1;
			string header = cells[k, 0];
			// Duplicate headers get a counter appended to the original text until the result is
			// unused. For example, a second column "A" tries the format with "A" and 1, then "A"
			// and 2, keeping the first free result.
			while (columnIndexes.ContainsKey(header))
			{
				header = string.Format(StringTable.ReadString(226293), cells[k, 0], suffix++);
			}
			cells[k, 0] = header;
			columnIndexes.Add(cells[k, 0], k);
		}
		xDim = columnCount;
		yDim = rowCount;
	}

	public Notification BuildFastRowSearch(string columnName)
	{
		int? columnIndex = FindColumnIndex(columnName);
		Error error = null;
		if (columnIndex.HasValue)
		{
			rowIndexes = new Dictionary<string, int>();
			// Starts at 1 to skip the header row; empty key cells are left out of the index.
			for (int i = 1; i < yDim; i++)
			{
				string text = cells[columnIndex.Value, i];
				if (!(text != ""))
				{
					continue;
				}
				// A repeated key records an error naming that key and drops the whole index, so
				// the row-name overloads of GetElement then return null.
				if (rowIndexes.ContainsKey(text))
				{
					error = new Error(StringTable.ReadString(2823), text);
					{
						error.RowName = text;
						rowIndexes = null;
						break;
					}
				}
				rowIndexes.Add(text, i);
			}
		}
		else
		{
			error = new Error(StringTable.ReadString(2890));
		}
		if (error != null)
		{
			error.SheetName = SheetName;
			error.ColumnName = columnName;
		}
		// Null means the index was built; otherwise the error carries the sheet and column names.
		return error;
	}

	public List<string> GetIndexerColumn()
	{
		List<string> list = new List<string>();
		foreach (string key in rowIndexes.Keys)
		{
			list.Add(key);
		}
		return list;
	}

	public bool HasColumn(string columnName)
	{
		return FindColumnIndex(columnName).HasValue;
	}

	public bool HasColumn(int columnIndex)
	{
		// Checks only the upper bound; a negative index returns true.
		return columnIndex < xDim;
	}

	public bool HasRow(string rowName)
	{
		return FindRowIndex(rowName).HasValue;
	}

	public string GetElement(string columnName, string rowName)
	{
		// Returns null, rather than throwing, when either index has not been built.
		if (rowIndexes == null)
		{
			return null;
		}
		if (columnIndexes == null)
		{
			return null;
		}
		int? columnIndex = FindColumnIndex(columnName);
		int? rowIndex = FindRowIndex(rowName);
		if (!columnIndex.HasValue)
		{
			throw new ColumnNotFoundException(SheetName, columnName);
		}
		if (!rowIndex.HasValue)
		{
			throw new ItemNotFoundException(SheetName, columnName, rowName);
		}
		return GetElement(columnIndex.Value, rowIndex.Value);
	}

	public string GetElement(int columnIndex, int rowIndex)
	{
		if (columnIndex >= xDim || rowIndex >= yDim)
		{
			string column = string.Format(StringTable.ReadString(226308), columnIndex);
			string row = string.Format(StringTable.ReadString(226345), rowIndex);
			throw new ItemNotFoundException(SheetName, column, row);
		}
		// Indexes of xDim or yDim and above throw ItemNotFoundException with labels made from the
		// numbers; negative indexes are not caught by the check.
		return cells[columnIndex, rowIndex].Trim();
	}

	public string GetElement(int columnIndex, string rowName)
	{
		if (rowIndexes == null)
		{
			return null;
		}
		int? rowIndex = FindRowIndex(rowName);
		if (!rowIndex.HasValue)
		{
			// No column name is known here, so an empty one goes into the exception.
			throw new ItemNotFoundException(SheetName, "", rowName);
		}
		return GetElement(columnIndex, rowIndex.Value);
	}

	public string GetElement(string columnName, int rowIndex)
	{
		if (columnIndexes == null)
		{
			return null;
		}
		int? columnIndex = FindColumnIndex(columnName);
		if (!columnIndex.HasValue)
		{
			throw new ColumnNotFoundException(SheetName, columnName);
		}
		return GetElement(columnIndex.Value, rowIndex);
	}

	public override string ToString()
	{
		if (string.IsNullOrEmpty(sheetName))
		{
			return GetType().ToString();
		}
		return sheetName;
	}

	private int? FindColumnIndex(string columnName)
	{
		if (!columnIndexes.ContainsKey(columnName))
		{
			return null;
		}
		return columnIndexes[columnName];
	}

	private int? FindRowIndex(string rowName)
	{
		if (!rowIndexes.ContainsKey(rowName))
		{
			return null;
		}
		return rowIndexes[rowName];
	}
}
