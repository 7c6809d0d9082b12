using UnityEngine;

/// <summary>
/// The task list's rows: only the first allitemnum rows are shown, and PanelPostionRest scrolls the
/// list back to its start. Both work while the panel is off.
/// </summary>
public class MaainUI_TaskWrap : MonoBehaviour {
    public GameObject[] items;
    public UIPanel panel;
    private int itemnum;
    private Vector3 startpos;
    private bool startposget;

    public int allitemnum
    {
        get { return itemnum; }
        set
        {
            itemnum = value;
            for (int i = 0; i < items.Length; i++)
            {
                items[i].SetActive(i < itemnum);
            }
        }
    }

    public void PanelPostionRest()
    {
        if (!startposget)
        {
            startpos = panel.transform.localPosition;
            startposget = true;
        }
        panel.transform.localPosition = startpos;
        panel.clipOffset = Vector2.zero;
    }
}
