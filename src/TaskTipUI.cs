/*
 * Shows a level's task panel. init hides the stars, turns on one counter panel and binds curlabel
 * to its label, and the update methods later write to that label. All the update methods write to
 * the same curlabel, so only the one matching the init type shows meaningful data. Stars are
 * revealed one at a time through xingupdate.
 */
using UnityEngine;

public class TaskTipUI : MonoBehaviour {

	public GameObject xing;
	public GameObject xing1;
	public GameObject xing2;
	public GameObject xing3;


	public GameObject score;
	public GameObject bosshud;
	public GameObject monsterkill;
	public GameObject suipian;

	UILabel curlabel;
	UILabel maxlabel;
	// Use this for initialization
	public void init(int type ,params object[] args) {//如果 是-1 则不显示星星
		xing1.SetActive(false);
		xing2.SetActive(false);
		xing3.SetActive(false);
		// With -1 no counter panel is turned on, so curlabel stays unset and the update methods
		// must not be called.
		if(type == -1){
			xing.SetActive(false);
		}else{
			if(type ==1){
				score.SetActive(true);
				curlabel = score.transform.Find("score/curscorelabel").GetComponent<UILabel>();
				maxlabel = score.transform.Find("score/maxscorelabel").GetComponent<UILabel>();
				maxlabel.text = args[0].ToString();
				curlabel.text = "0";
			}else if(type ==2){ //碎片
				suipian.SetActive(true);
				curlabel = suipian.transform.Find("suipian/curlabel").GetComponent<UILabel>();
				maxlabel = suipian.transform.Find("suipian/maxlabel").GetComponent<UILabel>();
				curlabel.text = "0";
				maxlabel.text = args[0].ToString();
			}else if(type ==3){ //击杀怪物
				monsterkill.SetActive(true);
				curlabel = monsterkill.transform.Find("monster/curlabel").GetComponent<UILabel>();
				maxlabel = monsterkill.transform.Find("monster/maxlabel").GetComponent<UILabel>();
				curlabel.text = "0";
				maxlabel.text = args[0].ToString();
			}else if(type ==4){  //bosshud的更新
				bosshud.SetActive(true);
				curlabel = bosshud.transform.Find("Sprite/Label").GetComponent<UILabel>();
				curlabel.text = "100";
			}
		}
	}
	/// <summary>
	/// Each call reveals one star by number, and values outside 1 to 3 do nothing. Nothing here
	/// hides a star again except init.
	/// </summary>
	public void xingupdate(int num){
		if(num ==1){
			xing1.SetActive(true);
		}
		if(num ==2){
			xing2.SetActive(true);
		}
		if(num ==3){
			xing3.SetActive(true);
		}
	}
	public void scoreupdate(int curnum){
		curlabel.text = curnum.ToString();
	}
	public void bosshudupdate(int num){ 
		if(num <0){
			num=0;
		}

		curlabel.text = num.ToString();
	}
	public void monsterkillnumupdate(int num){
		curlabel.text = num.ToString() ;
	}
	public void suipianupdate(int num){
		curlabel.text = num.ToString();
	}
}
