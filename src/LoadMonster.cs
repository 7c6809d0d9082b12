/*
 * Turns the "MonsterData" text resource into a jagged string table in Awake, with one row per
 * '\r'-split line and cells split on commas; the getters then read cells by index or by id and
 * column name.
 */
using UnityEngine;

public class LoadMonster : MonoBehaviour {
	string[][] Array;
	void Awake(){
		TextAsset text = Resources.Load("MonsterData",typeof(TextAsset)) as TextAsset;
		string[] rows = text.text.Split("\r"[0]);//each line is a row.     
		// Rows may differ in length, because each one gets only as many cells as its own commas
		// give.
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
		// The first cell of rows after row 0 still starts with the leftover '\n'.
		return Array[num][0];
	}
	public int GetSize()
	{
		return Array.Length;
	}
}
