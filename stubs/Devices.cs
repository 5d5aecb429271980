// Replacements for device and service plugins the game's scripts call: a YouTube video player that
// plays nothing, the iOS haptic feedback plugin (records what it was asked) and an ad network that
// shows nothing and reports every ad as watched to its end.
using System;
using System.Linq;
using UnityEngine;

/// <summary>Video player stand-in: records what it was asked to play.</summary>
public class YoutubePlayer : MonoBehaviour
{
    public string youtubeUrl = "";
    public Camera mainCamera;
    public bool isPlaying;
    /// <summary>The url given to the last Play.</summary>
    public string playingUrl;

    public void Play() { isPlaying = true; playingUrl = youtubeUrl; }
    public void Stop() { isPlaying = false; }
}

/// <summary>Haptics stand-in: records the last feedback asked for and how many.</summary>
public class iOSHapticFeedback : MonoBehaviour
{
    public enum iOSFeedbackType { ImpactLight, ImpactMedium, ImpactHeavy, Success, None }

    static iOSHapticFeedback instance;
    public iOSFeedbackType lastFeedback = iOSFeedbackType.None;
    public int triggerCount;

    /// <summary>The live one in the scene, else a new one on its own kept object.</summary>
    public static iOSHapticFeedback Instance
    {
        get
        {
            if (instance != null) return instance;
            instance = Engine.AllObjects().Where(g => g.Live).Select(g => g.GetComponent<iOSHapticFeedback>()).FirstOrDefault(h => h != null);
            if (instance != null) return instance;
            var go = new GameObject("iOSHapticFeedback");
            DontDestroyOnLoad(go);
            return instance = go.AddComponent<iOSHapticFeedback>();
        }
    }

    void Awake() { if (instance == null) instance = this; }

    public void Trigger(iOSFeedbackType type) { lastFeedback = type; triggerCount++; }
}

namespace AdNetwork
{
    public enum ShowResult { Finished }

    /// <summary>Ad network stand-in: shows nothing, reports Finished on the next frame.</summary>
    public static class Advertisement
    {
        public static int ShownCount { get; private set; }

        public static void Show(string placement, Action<ShowResult> onDone)
        {
            ShownCount++;
            if (onDone != null) Engine.Later(0f, () => onDone(ShowResult.Finished));
        }
    }
}
