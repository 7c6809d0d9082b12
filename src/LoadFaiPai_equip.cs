/*
 * Parses the "fanpai-zhuangbei" text resource during Awake into rows of comma-separated cells, and
 * answers lookups by position or by matching an id in column 0 against a header name in row 0.
 */
using UnityEngine;

public class LoadFaiPai_equip : MonoBehaviour {
	string[][] Array;
	void Awake(){
		TextAsset text = Resources.Load("fanpai-zhuangbei",typeof(TextAsset)) as TextAsset;
		// The '\n' half of each CRLF stays at the front of the next row.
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
			string format = string.Format("\n{0}",nId);
			// An id only matches a first cell of the form "\n5", which skips row 0, whose cells
			// are the names to look up.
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
