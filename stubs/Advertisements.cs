// Stand-in for the engine's ads service (UnityEngine.Advertisements): no network and no ads; it
// records each placement shown and reports a shown video as finished.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        /// <summary>The placements shown, in order.</summary>
        public static readonly List<string> shown = new List<string>();

        public static void Initialize(string gameId) { initialized = true; }

        public static bool IsReady() { return initialized; }

        public static bool IsReady(string placementId) { return initialized; }

        public static void Show(string placementId) { shown.Add(placementId); }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            shown.Add(placementId);
            showOptions.resultCallback?.Invoke(ShowResult.Finished);
        }

        internal static void Reset()
        {
            initialized = false;
            shown.Clear();
        }
    }
}
