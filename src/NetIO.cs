using UnityEngine;

/// <summary>
/// Talks to the game server.
/// </summary>
public class NetIO : MonoBehaviour {
    public delegate void stringdelegate(string str);
    public stringdelegate del;
    public stringdelegate del2;

    public void zhuanpanActivity()
    {
    }

    public void propablity()
    {
    }

    public void exchangemessagesend(string code)
    {
    }

    public void turntablemessagesendaward(string awardid)
    {
    }

    public void turntablemessagesend(string phone, string awardid)
    {
    }

    public void tousu(string content, string phone)
    {
    }
}
