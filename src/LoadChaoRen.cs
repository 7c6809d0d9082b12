/*
 * Loads the ChaoRenData text resource in Awake into a jagged table: rows are split on '\r' and
 * cells on ','. Row 0 is the header. Lookups work by row and column index, or by id and header
 * name.
 */
using System;
using UnityEngine;
public class LoadChaoRen:MonoBehaviour
{
	private string[][] Array;
	void Awake()
	{
		TextAsset text = Resources.Load ("ChaoRenData", typeof(TextAsset)) as TextAsset;
		// Splitting only on '\r' leaves each later row starting with '\n' when the file uses CRLF
		// endings. The id lookup below depends on that.
		string[] rows = text.text.Split('\r');
		Array = new string[rows.Length][];
		for (int  rowsIndex = 0; rowsIndex < rows.Length; rowsIndex++)
		{
			Array[rowsIndex] = rows[rowsIndex].Split(',');
		}
	}
	public string GetDataByRowAndCol(int nRow, int nCol)
	{
		if (Array.Length <= 0)
			return string.Empty;
		
		if (nRow >= Array.Length)
			return string.Empty;
		
		// The column must fit both the header width and this row's own width.
		if (nCol >= Array [0].Length)
			return string.Empty;
		
		if (nCol >= Array [nRow].Length)
			return string.Empty;
		
		return Array [nRow] [nCol];
	}
	public string GetDataByIdAndName(int nId, string strName)
	{
		if (Array.Length <= 0)
			return string.Empty;

		int nRow = Array.Length;
		int nCol = Array[0].Length;
		// Starts at 1 to skip the header. Example: nId 5 matches a row whose first cell is "\n5".
		// The column is then the header cell equal to strName.
		for (int j = 1; j < nRow;j ++)
		{
			string strId = string.Format("\n{0}",nId);
			if(Array[j][0] == strId)
			{
				for (int nIndex = 0;nIndex < nCol; nIndex ++)
				{
					if(Array[0][nIndex] == strName)
					{
						return Array[j][nIndex];
					}
				}
			}
		}
		return string.Empty;
	}
	
	/// <summary>
	/// For rows after the first, this name keeps its leading '\n'.
	/// </summary>
	public string GetName(int num)
	{
		return Array [num] [0];
	}
	
	public int GetSize()
	{
		return Array.Length;	
	}
}
