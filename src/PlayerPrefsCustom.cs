using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Keeps a whole object under one PlayerPrefs key, written as an XML string and read back.
/// </summary>
public static class PlayerPrefsCustom
{
	public static void Save<T>(string key, T value)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		using (StringWriter writer = new StringWriter())
		{
			serializer.Serialize(writer, value);
			PlayerPrefs.SetString(key, writer.ToString());
		}
	}

	public static T Load<T>(string key)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		using (StringReader reader = new StringReader(PlayerPrefs.GetString(key)))
		{
			return (T)serializer.Deserialize(reader);
		}
	}
}
