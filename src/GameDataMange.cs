/*
 * Owns the GameData instance. Awake builds the defaults, stamps them with the device identifier
 * and loads the save file from persistentDataPath. A stored file replaces the defaults only when
 * its key matches; with no file, the defaults are written at once, and Save rewrites the whole
 * object.
 */
using UnityEngine;

public class GameDataMange : MonoBehaviour {
    public GameData gameData;
    private string dataFileName = "aotaomanfeichedazhan.jd";
    private XmlSaver xs = new XmlSaver();

    public void Awake()
    {
        this.gameData = new GameData();
        gameData.key = SystemInfo.deviceUniqueIdentifier;
        Load();
    }

    /// <summary>
    /// 保存数据到xml文件
    /// </summary>
    public void Save()
    {
        string filePath = GetDataPath() + "/" + dataFileName;
        string xml = xs.SerializeObject(gameData, typeof(GameData));
        xs.CreateXML(filePath, xml);
    }

    /// <summary>
    /// 从xml文件读取数据
    /// </summary>
    public void Load()
    {
        string filePath = GetDataPath() + "/" + dataFileName;
        if (xs.hasFile(filePath))
        {
            string xml = xs.LoadXML(filePath);
            GameData gameDataInfo = xs.DeserializeObject(xml, typeof(GameData)) as GameData;
            // On a key mismatch the defaults stay in memory, and the file is untouched until the
            // next Save overwrites it.
            if (gameDataInfo.key == gameData.key)
            {
                this.gameData = gameDataInfo;
            }
        }
        else//如果数据为空，则创建一个最初状态的值
        {
            if (null != gameData)
            {
                Save();
            }
        }
    }
    /// <summary>
    /// 获取操作文件的路径
    /// </summary>
    private static string GetDataPath()
    {
        //如果是安卓或者ios平台，真机运行时生成的文件夹是在手机内（前提要Run once on device），PC模拟运行则会在PC对应的文件夹内生成。
        return Application.persistentDataPath + "/";//手机上的文件路径
    }
}
