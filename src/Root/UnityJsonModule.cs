/*
 * Serializes and deserializes objects with Unity's JsonUtility.
 */
using UnityEngine;
namespace Root
{
    public class UnityJsonModule : IJsonService
    {
        public string ToJson(object obj) => JsonUtility.ToJson(obj);

        public T FromJson<T>(string json) => JsonUtility.FromJson<T>(json);
    }
}
