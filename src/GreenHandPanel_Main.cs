/*
 * Decides at start which main-menu tutorial hint to show, checking Player flags in this order:
 * first hint, gift pack, fragment hint (GreenHand1 without its "tishi" child), then enhance hint.
 * When all are done it destroys itself. The clicks chain the steps: HandClick1 opens mode select
 * and shows GreenHand2 after 1 s. HandClick2 enters story mode and shows GreenHand4 after 1.1 s,
 * and HandClick4 starts the game. HandClick3 opens weapons and shows QianghuaBtn after 0.6 s, and
 * QianghuaClick records step 3.
 */
using UnityEngine;

public class GreenHandPanel_Main : MonoBehaviour {
	public GameObject modelselectpanel;
	public MainUI_ModelSelect modelselectpanel_mainui;
	public MainUI_MenuBtnClick menubtn;
	public MainUI_CanKuBtnClick cankubtn;
	public ModelSelectPanel1 modelSelectPanel1;
	public GameObject GreenHand1;
	public GameObject GreenHand2;
	public GameObject Greenlibao;
	public GameObject greenHand3;
	public GameObject GreenHand4;
	public GameObject QianghuaBtn;
	private Player player;
	void Start()
	{
		player=Player.GetInstance();
		if(!player.IsGreenHandTishi)
		{
			GreenHand1.SetActive(true);
			Invoke("audioStop",0.1f);
		}
		else if(!player.IsGetGreenHandlibao)
		{
			Greenlibao.SetActive(true);
			Invoke("audioStop",0.1f);
		}
		else if(!player.IsSuipianTishi)
		{
			GreenHand1.SetActive(true);
			NGUITools.SetActive(GreenHand1.transform.Find("tishi").gameObject,false);
			Invoke("audioStop",0.1f);
		}
		else if(player.IsSuipianTishi&&!player.ISqianghuanFirst)
		{
			greenHand3.SetActive(true);
			Invoke("audioStop",0.1f);
		}
		else
		{
			// Nothing is left to teach, so the object removes itself at once rather than at frame
			// end.
			gameObject.SetActive(false);
			DestroyImmediate(gameObject);
		}
	}
	void Greenlibaoshow()
	{
	}
	public void HandClick1()
	{
		NGUITools.SetActive(modelselectpanel,true);
		NGUITools.SetActive(GreenHand1,false);
		Invoke("hand2Show",1f);
	}
	void hand2Show()
	{
		NGUITools.SetActive(GreenHand2,true);
	}
	public void HandClick2()
	{
		NGUITools.SetActive(GreenHand2,false);
		modelselectpanel_mainui.StoryModelClick(gameObject);
		Invoke("hand4Show",1.1f);
	}
	public void LiBaoget()
	{
		Greenlibao.SetActive(false);
		// Records step 2 and grants one each of items 3 and 4. It then reopens GreenHand1 without
		// "tishi", the same view as the fragment branch.
		player.GreenHandOperation(2);
		player.UseItemAdd(3,1);
		player.UseItemAdd(4,1);
		GreenHand1.SetActive(true);
		NGUITools.SetActive(GreenHand1.transform.Find("tishi").gameObject,false);
		Player.GetInstance().shengjiaudioplay("zhuangbeiqianghua");
	}
	public void HandClick3()
	{
		menubtn.WeaponClick();
		NGUITools.SetActive(greenHand3,false);
		Invoke("QianghuaShow",0.6f);
	}
	void hand4Show()
	{
		NGUITools.SetActive(GreenHand4,true);
	}
	public void HandClick4()
	{
		NGUITools.SetActive(GreenHand4,false);
		NGUITools.SetActive(gameObject,false);
		modelSelectPanel1.StartGame();
	}
	public void QianghuaClick()
	{
		cankubtn.UPbtnclick();
		gameObject.SetActive(false);
		player.GreenHandOperation(3);
		// The flag is compared as the string "true", not as a bool.
		if(player.sdk_drop_B=="true")
			LiBaoCenter.Getinstance.ShowLiBao(11);
	}
	void QianghuaShow()
	{
		QianghuaBtn.SetActive(true);
	}
	/// <summary>
	/// Stops current audio and starts the menu background track. It is scheduled 0.1 s after a hint
	/// opens.
	/// </summary>
	void audioStop()
	{
		Player.GetInstance().AudioStop();
		player.AudioPlayBgm("jiemianbeijing");
	}
}
