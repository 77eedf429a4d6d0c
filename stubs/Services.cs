// Stand-ins for three outside services: Google Play Games (GooglePlayGames), whose activation does
// nothing here; Crashlytics (Fabric.Crashlytics), which writes to the log; and Unity Ads
// (UnityEngine.Advertisements), whose ad "plays" at once and reports Finished.
using System;
using System.Diagnostics;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static void Activate()
        {
        }
    }
}

namespace Fabric.Crashlytics
{
    public static class Crashlytics
    {
        public static void Log(string message)
        {
            UnityEngine.Debug.Log("Crashlytics: " + message);
        }

        public static void RecordCustomException(string name, string reason, StackTrace stackTrace)
        {
            Log(name + ": " + reason);
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Advertisement.Show: " + placementId);
            showOptions.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
