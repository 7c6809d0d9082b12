/*
 * Runs a feedback panel built on NGUI. tousuClick opens it, pausing the game when ISTimeScacle is
 * set. Hide closes it, clears both inputs and prompts, and restores the time scale. TiJiaoClick
 * checks the inputs and shows a prompt that a TimeHelper timer hides after 2 s. On success it
 * sends content and phone through NetIO, and the success prompt's timer also closes the panel.
 * tishihide1 and tishihide2 close the prompts by hand and cancel their timers.
 */
using UnityEngine;
public class tousupanel : MonoBehaviour
{
    public UIInput content;
    public UIInput phone;
    public GameObject tishi1;
    public UILabel tishilabel;
    public GameObject tishi2;
    public bool ISTimeScacle;
    public NetIO netio;
    public FightSceneMainUI fightscenemainui;
    private int taskid1 = -1;
    private int taskid2 = -1;
    private void Show()
    {
        NGUITools.SetActive(base.gameObject, true);
    }
    public void Hide()
    {
        NGUITools.SetActive(base.gameObject, false);
        NGUITools.SetActive(this.tishi1, false);
        this.tishilabel.text = string.Empty;
        NGUITools.SetActive(this.tishi2, false);
        this.phone.value = string.Empty;
        this.content.value = string.Empty;
        // Matches show1, which sets the time scale to 0 only under the same flag.
        if (this.ISTimeScacle)
        {
            Time.timeScale = 1f;
        }
    }
    public void tousuClick()
    {
        if (this.fightscenemainui != null)
        {
            // With a FightSceneMainUI linked, the panel opens only while neither CanSetBtn nor
            // IsJieSu is set; without one it always opens.
            if (!this.fightscenemainui.CanSetBtn && !this.fightscenemainui.IsJieSu)
            {
                this.show1();
            }
        }
        else
        {
            this.show1();
        }
    }
    private void show1()
    {
        this.Show();
        if (this.ISTimeScacle)
        {
            Time.timeScale = 0f;
        }
    }
    public void QQClick()
    {
        Debug.Log("QQClick");
        // Calls a method by name on the current Android activity through the Unity player class,
        // so this needs the Android player.
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                androidJavaObject.Call<int>("TouShuQQUI", new object[0]);
            }
        }
    }
    public void PhoneClick()
    {
        Debug.Log("PhoneClick");
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                androidJavaObject.Call<int>("TouShuPhoneUI", new object[0]);
            }
        }
    }
    public void TiJiaoClick()
    {
        // Content is checked first, and empty text shows one prompt. Otherwise, a phone value
        // shorter than 11 characters shows the other prompt.
        if (this.content.value.Length < 1)
        {
            NGUITools.SetActive(this.tishi1, true);
            this.tishilabel.text = "请输入问题内容";
            // taskid1 keeps the timer id so tishihide1 can cancel it; -1 marks no pending timer.
            this.taskid1 = TimeHelper.GetInstance.AddTimer(2f, new TimeHelper.voiddel(delegate()
            {
                this.tishihide1_1();
            }), true, null, false);
            return;
        }
        if (this.phone.value.Length < 11)
        {
            NGUITools.SetActive(this.tishi1, true);
            this.tishilabel.text = "请输入正确的手机号码";
            this.taskid1 = TimeHelper.GetInstance.AddTimer(2f, new TimeHelper.voiddel(delegate()
            {
                this.tishihide1_1();
            }), true, null, false);
            return;
        }
        NGUITools.SetActive(this.tishi2, true);
        this.taskid2 = TimeHelper.GetInstance.AddTimer(2f, new TimeHelper.voiddel(delegate()
        {
            this.tishihide2_2();
        }), true, null, false);
        // Sending happens right away; the panel itself closes 2 s later, when tishihide2_2 runs
        // Hide.
        this.netio.tousu(this.content.value, this.phone.value);
    }
    private void tishihide1_1()
    {
        this.taskid1 = -1;
        NGUITools.SetActive(this.tishi1, false);
    }
    private void tishihide2_2()
    {
        this.taskid2 = -1;
        NGUITools.SetActive(this.tishi2, false);
        this.Hide();
    }
    public void tishihide1()
    {
        // Cancels the pending timer so it does not fire after the prompt was closed by hand.
        TimeHelper.GetInstance.DelTimer(this.taskid1);
        this.taskid1 = -1;
        NGUITools.SetActive(this.tishi1, false);
    }
    public void tishihide2()
    {
        TimeHelper.GetInstance.DelTimer(this.taskid2);
        this.taskid2 = -1;
        NGUITools.SetActive(this.tishi2, false);
        this.Hide();
    }
}
