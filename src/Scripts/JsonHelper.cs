/*
 * Lets JsonUtility handle arrays, which it cannot read or write at top level, by wrapping them in
 * an object's data field.
 */
using UnityEngine;

public class JsonHelper
{
    public static T[] GetArray<T>(string json)
    {
        // For example, [1,2] becomes {"data":[1,2]}.
        string newJson = "{\"data\":" + json + "}";
        ArrayWrapper<T> wrapper = JsonUtility.FromJson<ArrayWrapper<T>>(newJson);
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
    private class ArrayWrapper<T>
    {
        public T[] data;
    }
}
