/*
 * Loads the "fanpai-daoju" text resource at Awake into a jagged table split on carriage returns
 * and commas, so callers can read cells by row and column or by id and column name.
 */
using UnityEngine;

public class LoadFaiPai_daoju : MonoBehaviour {
	string[][] Array;
	void Awake(){
		TextAsset text = Resources.Load("fanpai-daoju",typeof(TextAsset)) as TextAsset;
		// Only '\r' is a separator, so rows after the first still begin with '\n'.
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
		// A column must fit both the header row and the requested row, or an empty string comes
		// back.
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
		return Array[num][0];
	}
	public int GetSize()
	{
		return Array.Length;
	}
}
