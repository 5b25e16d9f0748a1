// Stand-in for the Facebook SDK for Unity (Facebook.Unity): no network and no account. Init,
// sign-in and sharing succeed at once, and each app event is printed through Debug.Log with its
// value and parameters.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }

    public interface ILoginResult : IResult { }

    public interface IShareResult : IResult { }

    /// <summary>
    /// Every result here reports no error and no cancellation, unlike the Facebook SDK, where a
    /// sign-in or share can fail or be cancelled.
    /// </summary>
    class Result : ILoginResult, IShareResult
    {
        public string Error => null;
        public bool Cancelled => false;
        public string RawResult { get; set; }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; private set; }

        public static void Init(Action onInitComplete)
        {
            IsInitialized = true;
            Debug.Log("[FB] initialized");
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() => Debug.Log("[FB] app activated");

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null) =>
            Debug.Log($"[FB] event {logEvent} {valueToSum} " +
                      string.Join(", ", (parameters ?? new Dictionary<string, object>()).Select(p => p.Key + "=" + p.Value)));

        /// <summary>
        /// Sign-in succeeds with every permission asked for, and the callback runs before this call
        /// returns; in the Facebook SDK a login dialog runs first and the callback comes later.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            IsLoggedIn = true;
            Debug.Log("[FB] logged in with " + string.Join(", ", permissions));
            callback(new Result { RawResult = "{\"granted_permissions\":\"" + string.Join(",", permissions) + "\"}" });
        }

        public static void ShareLink(Uri contentURL, string contentTitle = "", string contentDescription = "",
            Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            Debug.Log("[FB] shared " + contentURL);
            callback?.Invoke(new Result { RawResult = "{\"shared\":\"" + contentURL + "\"}" });
        }
    }
}
