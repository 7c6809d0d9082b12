/*
 * Reads the "WeaponData" text resource in Awake into rows split on '\r' and cells split on commas,
 * then lets callers fetch a cell by row and column or by id and column name.
 */
using UnityEngine;

public class LoadWeapon : MonoBehaviour {
	string[][] Array;
	void Awake(){
		TextAsset text = Resources.Load("WeaponData",typeof(TextAsset)) as TextAsset;
		// The split keeps the '\n' of each CRLF at the start of the next row.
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
			// The '\n' prefix makes id 12 match a first cell "\n12"; the loop starts at 1 because
			// row 0 is the header.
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
