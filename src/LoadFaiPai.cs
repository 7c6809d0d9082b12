/*
 * Reads the "fanpai" text resource in Awake into a jagged string table, with one row per
 * carriage-return line and one cell per comma, and then serves cells by index or by id and header
 * name.
 */
using UnityEngine;

public class LoadFaiPai : MonoBehaviour {
	string[][] Array;
	void Awake(){
		TextAsset text = Resources.Load("fanpai",typeof(TextAsset)) as TextAsset;
		// Every row after the first keeps the '\n' of a CRLF line ending as its first character.
		string[] rows = text.text.Split("\r"[0]);//each line is a row.     
		Array = new string[rows.Length][];//create rows         
		//create cols.         
		for(int i=0;i<rows.Length;i++)
		{
			Array[i]=rows[i].Split(',');
		}
	}
	public string GetDataByRowAndCol(int nRow,int nCol)
	{
		if(Array.Length<=0||nRow>=Array.Length)
			return string.Empty;
		if(nCol>=Array[0].Length||nCol>=Array[nRow].Length)
			return string.Empty;
		return Array[nRow][nCol];
	}
	public string GetDataByIdAndName(int nId,string strName)
	{
		if(Array.Length<=0)
			return string.Empty;
		int nrow = Array.Length;
		int ncol = Array[0].Length;
		for (int i=1; i<nrow; i++) 
		{
			// Because of that leftover '\n', id 7 only matches a first cell "\n7"; row 0 holds the
			// column names searched below.
			string format = string.Format("\n{0}",nId);
			if(Array[i][0] == format)
			{
				for (int icol=0; icol<ncol; icol++)
				{
					if(Array[0][icol]==strName)
					{
						return Array[i][icol];
					}
				}
			}
		}
		return string.Empty;
	}
	public string GetName(int num)
	{
		return Array[num][0];
	}
	public int GetSize()
	{
		return Array.Length;
	}
}
