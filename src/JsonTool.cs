using UnityEngine;

public class JsonTool
{
    /// <summary>
    /// 保存数据
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="jsonclass"></param>
    /// <param name="path"></param>
    public static void Save<T>(T jsonclass, string path = null)
    {
        var json = JsonUtility.ToJson(jsonclass);
        PlayerPrefs.SetString(path ?? typeof(T).Name, json);
    }
    /// <summary>
    /// 读取存储数据
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="FileName"></param>
    /// <returns></returns>
    public static T Read<T>(string FileName = null) where T : new()
    {
        // With no name given it reads the key Save writes. A missing key yields a fresh T with
        // default values.
        FileName = FileName ?? typeof(T).Name;

        if (PlayerPrefs.HasKey(FileName))
        {
            return JsonUtility.FromJson<T>(PlayerPrefs.GetString(FileName));

        }
        else
        {
            return new T();
        }
    }
}
