/*
 * Splits the ExchangeData text resource in Awake into rows at carriage returns and cells at
 * commas; lookups need Awake to have run first.
 */
using UnityEngine;

public class LoadExchange : MonoBehaviour {
	string[][] Array;
	void Awake(){
		TextAsset text = Resources.Load("ExchangeData",typeof(TextAsset)) as TextAsset;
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
		// A column is read only if both row 0 and the asked row are that wide.
		if(nCol>=Array[0].Length||nCol>=Array[nRow].Length)
			return string.Empty;
		return Array[nRow][nCol];
	}
	public int GetSize()
	{
		return Array.Length;
	}
}
