using UnityEngine;

public class JsonHelper
{
    public static T[] GetArray<T>(string json)
    {
        string newJson = "{\"data\":" + json + "}";
        Wraper<T> wrapper = JsonUtility.FromJson<Wraper<T>>(newJson);
        return wrapper.data;
    }

    public static string ToJson<T>(T array)
    {
        Wrapper<T> wrapper = new Wrapper<T>();
        wrapper.data = array;
        return JsonUtility.ToJson(wrapper);
    }

    [System.Serializable]
    private class Wrapper<T>
    {
        public T data;
    }

    [System.Serializable]
    private class Wraper<T>
    {
        public T[] data;
    }
}
