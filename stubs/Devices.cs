// Replacements for device and service plugins the game's scripts call: a YouTube video player that
// plays nothing, the iOS haptic feedback plugin (no device: it does nothing) and an ad network that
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

/// <summary>Haptics stand-in: there is no device to shake.</summary>
public class iOSHapticFeedback : MonoBehaviour
{
    public enum iOSFeedbackType { ImpactLight, ImpactMedium, ImpactHeavy, Success }

    static iOSHapticFeedback instance;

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

    public void Trigger(iOSFeedbackType type) { }
}

namespace AdNetwork
{
    public enum ShowResult { Finished }

    /// <summary>Ad network stand-in: shows nothing, reports Finished on the next frame.</summary>
    public static class Advertisement
    {
        public static void Show(string placement, Action<ShowResult> onDone)
        {
            if (onDone != null) Engine.Later(0f, () => onDone(ShowResult.Finished));
        }
    }
}
