/*
 * Sends error and plain log messages to the Unity console through Debug.LogError and Debug.Log.
 */
using UnityEngine;
namespace Root
{
    public class UnityDebugLogModule : IDebugLogService
    {
        public void Error(object obj)
        {
            UnityEngine.Debug.LogError(obj);
        }

        public void Log(object obj)
        {
            UnityEngine.Debug.Log(obj);
        }
    }
}
