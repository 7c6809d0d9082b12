/*
 * Loads the "StoryModelGuanka" text resource at Awake, splits it into lines on '\r' and each line
 * on commas, and keeps the jagged result, which the getters read by position or by id plus a
 * header name.
 */
using UnityEngine;

public class LoadStoryModelGuanka : MonoBehaviour {
	string[][] Array;
	void Awake(){
		TextAsset text = Resources.Load("StoryModelGuanka",typeof(TextAsset)) as TextAsset;
		// With CRLF text, every row after the first starts with '\n', which the id lookup below
		// depends on.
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
		// Header width bounds the column search, and the first matching row with a matching header
		// returns its cell; if there is no match, the result is empty.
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
