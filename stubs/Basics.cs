// Stand-in for the rest of the Unity engine that the game calls: PlayerPrefs (kept in memory),
// Debug (printed), Input, Resources, Vector3, the asset types (named blank placeholders), the
// AudioSource (the sound device's stand-in: it plays nothing and keeps what it was told), Canvas
// and the Inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine(exception);
        }
    }

    /// <summary>
    /// Only None and Escape exist here; Unity's KeyCode lists every key, with Escape also at 27.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
    }

    public static class Input
    {
        static readonly Dictionary<KeyCode, int> released = new Dictionary<KeyCode, int>();

        /// <summary>Host only: the key counts as released during the next frame.</summary>
        public static void Press(KeyCode key)
        {
            released[key] = EngineLoop.frame + 1;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            int frame;
            return released.TryGetValue(key, out frame) && frame == EngineLoop.frame;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Does nothing and returns nothing; Unity's version starts unloading unused assets and
        /// returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    public enum Space
    {
        World,
        Self,
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop, even for a clip that would have ended; in Unity it
            // turns false once a clip that does not loop finishes.
            isPlaying = true;
            Debug.Log("Sound: " + clip + " plays");
        }

        public void Stop()
        {
            if (isPlaying)
            {
                Debug.Log("Sound: " + clip + " stops");
            }
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("Sound: " + clip);
        }
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    public class HeaderAttribute : PropertyAttribute
    {
        /// <summary>
        /// These attribute constructors drop their argument; Unity's keep it in a public field
        /// (header, height, tooltip) for the Inspector.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    public class SpaceAttribute : PropertyAttribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    public class TooltipAttribute : PropertyAttribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    public class DisallowMultipleComponent : Attribute
    {
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    /// <summary>Clears what the outside stand-ins keep, for EngineLoop.Reset.</summary>
    static class Outside
    {
        internal static void Reset()
        {
            Analytics.Analytics.events.Clear();
            Advertisements.Advertisement.Reset();
            ChartboostSDK.Chartboost.Reset();
            GoogleMobileAds.Api.RewardBasedVideoAd.Instance = new GoogleMobileAds.Api.RewardBasedVideoAd();
            Billing.BillingStore.Reset();
        }
    }
}
