using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Reads and writes the save as plain XML text (UTF-8, no byte order mark) with XmlSerializer.
/// </summary>
public class XmlSaver {
	//对象序列化成XML字符串
	public string SerializeObject(object pObject,Type ty)
	{
		XmlSerializer xs = new XmlSerializer(ty);
		XmlWriterSettings settings = new XmlWriterSettings();
		settings.Encoding = new UTF8Encoding(false);
		settings.Indent = true;
		using(MemoryStream memoryStream = new MemoryStream())
		{
			using(XmlWriter xmlWriter = XmlWriter.Create(memoryStream,settings))
			{
				xs.Serialize(xmlWriter,pObject);
			}
			return new UTF8Encoding(false).GetString(memoryStream.ToArray());
		}
	}
	//XML字符串反序列化成对象
	public object DeserializeObject(string pXmlizedString,Type ty)
	{
		XmlSerializer xs = new XmlSerializer(ty);
		using(StringReader reader = new StringReader(pXmlizedString))
		{
			return xs.Deserialize(reader);
		}
	}
	//创建XML文件
	public void CreateXML(string fileName,string thisData)
	{
		// The folder is made first if it is missing, then the whole file is replaced.
		string dir = Path.GetDirectoryName(fileName);
		if(!string.IsNullOrEmpty(dir)&&!Directory.Exists(dir))
		{
			Directory.CreateDirectory(dir);
		}
		File.WriteAllText(fileName,thisData,new UTF8Encoding(false));
	}
	//读取XML文件
	public string LoadXML(string fileName)
	{
		return File.ReadAllText(fileName,Encoding.UTF8);
	}
	//判断文件是否存在
	public bool hasFile(string fileName)
	{
		return File.Exists(fileName);
	}
}
