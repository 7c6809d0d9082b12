using UnityEngine;

public class LogWrite : MonoBehaviour {//日志记录
    public delegate void LogFunc(object str);

    public static void Log(object str)
    {
#if UNITY_EDITOR
        Debug.Log(str);
#endif
    }
    public static void LogError(object str)
    {
#if UNITY_EDITOR
        Debug.LogError(str);
#endif
    }
    public static void LogWarning(object str)
    {

#if UNITY_EDITOR
        Debug.LogWarning(str);
#endif
    }
}
