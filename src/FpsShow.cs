/*
 * Measures frame rate over spans of at least updateInterval seconds of real time and shows it next
 * to Application.targetFrameRate.
 */
using UnityEngine;

public class FpsShow : MonoBehaviour {
    public UILabel FpsLabel;
    public float updateInterval = 0.5f;
    double lastInterval;
    int frames = 0; //帧数
    float fps;
    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }

    void Update()
    {
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow > lastInterval + updateInterval)
        {
            // For example, 31 frames over 0.52 s give about 59.6. fps stays 0 until the first span
            // ends.
            fps = (float)(frames / (timeNow - lastInterval));
            frames = 0;
            lastInterval = timeNow;
        }
        FpsLabel.text = fps.ToString()+"     "+Application.targetFrameRate.ToString();
    }
}
