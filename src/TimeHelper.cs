/*
 * Runs delayed callbacks from one lazily created object. AddTimer records a deadline on a scaled
 * or an unscaled clock and returns an id. Update advances both clocks while any timer is pending,
 * then fires each due callback and removes it by id, or removes every timer tied to its object.
 * DelTimer cancels a timer by id, and JugeEventCount rewinds the clocks once nothing is pending.
 */
using System.Collections.Generic;
using UnityEngine;

public class TimeHelper : MonoBehaviour {
    static TimeHelper instance;
    float CurTime_Deal;
    float CurTime_Real;
    /// <summary>
    /// Every add and remove touches all six lists at the same index, so entry i in each list
    /// describes the same timer.
    /// </summary>
    List<float> Timers = new List<float>();
    List<bool> Timers_IgnoreScale = new List<bool>();
    List<voiddel> TimerEvents = new List<voiddel>();
    List<int> Timers_ID = new List<int>();
    int IndexCount;

    List<GameObject> Timer_Object = new List<GameObject>();
    List<bool> Timer_CleraByObject = new List<bool>();
	
    public delegate void voiddel();
	void Update () {
        if (Timers.Count > 0) 
        {
            // Time.deltaTime follows Time.timeScale. Timers added with IgnoreScale compare against
            // CurTime_Real, which is built from RealTime.deltaTime instead.
            CurTime_Deal += Time.deltaTime;
            CurTime_Real +=RealTime.deltaTime;
            // A callback may cancel timers or clear them all, so the loop goes on below what is left,
            // and each timer is removed by its id and object, taken before its callback runs.
            for (int i = Timers.Count - 1; i >= 0; i = System.Math.Min(i, Timers.Count) - 1)
            {
                // With three timers, if the one at i = 2 fires and is removed, Count becomes 2 and
                // the next i is min(2, 2) - 1 = 1. If its callback cleared everything, the next i
                // is -1 and the loop ends.
                int id = Timers_ID[i];
                GameObject obj = Timer_Object[i];
                bool byObject = Timer_CleraByObject[i];
                if (Timers_IgnoreScale[i])
                {
                    if (CurTime_Real >= Timers[i])
                    {
                        try
                        {
                            if (TimerEvents[i] != null)
                                TimerEvents[i]();
                            if (byObject)
                            {
                                delete(obj);
                                JugeEventCount();
                                // Leaving the loop here makes other timers due this frame wait
                                // until the next Update, since removal by object can shift many
                                // indices.
                                break;
                            }
                            else
                            {
                                DelTimer(id);
                                JugeEventCount();
                            }
                        }
                        catch (System.Exception e)
                        {
                            // Removing the timer by id after logging keeps a throwing callback
                            // from firing again every frame.
                            Debug.LogError(e);
                            DelTimer(id);
                            JugeEventCount();
                        }

                    }
                }
                else
                {
                    if (CurTime_Deal >= Timers[i])
                    {
                        if (TimerEvents[i] != null)
                            TimerEvents[i]();
                        if (byObject)
                        {
                            delete(obj);
                            JugeEventCount();
                            break;
                        }
                        else
                        {
                            DelTimer(id);
                            JugeEventCount();
                        }
                     
                    }
                }
            }
        }

	}
    /// <summary>
    /// The first call creates a GameObject named TimerHelper carrying this component, and later
    /// calls return that same component.
    /// </summary>
    public static TimeHelper GetInstance
    {
        get
        {
            if (instance == null)
                instance = new GameObject("TimerHelper").AddComponent<TimeHelper>();
            return instance;
        }

    }
    void delete(int index)
    {
        lock (Timers)
        {
            Timers.RemoveAt(index);
            Timers_IgnoreScale.RemoveAt(index);
            TimerEvents.RemoveAt(index);
            Timers_ID.RemoveAt(index);
            Timer_CleraByObject.RemoveAt(index);
            Timer_Object.RemoveAt(index);
            return;
        }
    }
    void delete(GameObject Object)
    {
        lock (Timers)
        {
            // Walking backwards keeps RemoveAt from shifting entries not yet visited. Entries with
            // no object are skipped, so a null argument removes nothing.
            for (int i=Timer_Object.Count-1;i>=0;i--)
            {
                if (Timer_Object[i] != null)
                {
                    if (Timer_Object[i] == Object)
                    {
                        Timers.RemoveAt(i);
                        Timers_IgnoreScale.RemoveAt(i);
                        TimerEvents.RemoveAt(i);
                        Timers_ID.RemoveAt(i);
                        Timer_CleraByObject.RemoveAt(i);
                        Timer_Object.RemoveAt(i);
                    }
                }
            }
        }
    }
    public void ClearAll()
    {
        Timers.Clear();
        Timers_IgnoreScale.Clear();
        TimerEvents.Clear();
        Timers_ID.Clear();
        Timer_CleraByObject.Clear();
        Timer_Object.Clear();
    }
    void JugeEventCount()
    {
        // IndexCount is not reset, so an old id never names a later timer.
        if (Timers.Count == 0)
        {
            // With no timer pending, no deadline refers to the old clock values, so restarting
            // both clocks at zero affects nothing.
            CurTime_Deal = 0;
            CurTime_Real = 0;
        }
    }
    public int AddTimer(float Waittime,voiddel action,bool IgnoreScale=false,GameObject Object=null,bool ClearByObject=false)
    {
        // The counter advances before the check, so a rejected call still uses up an id and
        // returns -1.
        IndexCount++;
        lock (Timers)
        {
            if (ClearByObject && Object == null)
            {
                LogWrite.LogError(" ClearByObject为true时,Object不能为空 ");
                return -1;
            }
            Timers_IgnoreScale.Add(IgnoreScale);
            
            // The deadline is the chosen clock plus Waittime. A 2 s wait added when CurTime_Deal
            // is 5 fires once the clock reaches 7.
            if (IgnoreScale)
                Timers.Add(CurTime_Real+Waittime);
            else
                Timers.Add(CurTime_Deal + Waittime);
            TimerEvents.Add(action);
            Timers_ID.Add(IndexCount);
            Timer_Object.Add(Object);
            Timer_CleraByObject.Add(ClearByObject);
        }
        return IndexCount;
    }
    public void DelTimer(int id)
    {
        int index = -1;
        // Ids only grow, so at most one entry matches. An unknown or already-fired id is only
        // logged.
        if (Timers_ID.Contains(id))
        {
            lock (Timers)
            {
                for (int i = 0; i < Timers_ID.Count; i++)
                {
                    if (Timers_ID[i] == id)
                    {
                        index = i;
                        break;
                    }
                }
            }
            if (index != -1)
            {
                delete(index);
            }
        }
        else
        {
            LogWrite.Log("该事件不存在或者已经执行完成  " + id);
        }
    }
}
