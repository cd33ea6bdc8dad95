// Stand-in for the Mad Level Manager plug-in: the level list (given by the host), loading levels by
// name, group and order, the level profile kept in PlayerPrefs, and clickable sprites.
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public enum Type { Other, Level }

        public class Entry
        {
            public string name, scene, group, arguments;
            public Type type;
        }

        public static readonly List<Entry> levels = new List<Entry>();
        static Entry current;

        public static string arguments { get { return current?.arguments ?? ""; } }
        public static string currentLevelName { get { return current?.name; } }
        public static string currentGroupName { get { return current?.group; } }

        public static void LoadLevelByName(string levelName)
        {
            current = levels.First(l => l.name == levelName);
            Engine.LoadScene(current.scene);
        }

        public static void ReloadCurrent() { LoadLevelByName(current.name); }

        public static void LoadNext() { LoadLevelByName(levels[levels.IndexOf(current) + 1].name); }

        static Entry NextInGroup(Type type)
        {
            return levels.Skip(levels.IndexOf(current) + 1).FirstOrDefault(l => l.group == current.group && l.type == type);
        }

        public static bool HasNextInGroup(Type type) { return NextInGroup(type) != null; }

        public static void LoadNextInGroup(Type type) { LoadLevelByName(NextInGroup(type).name); }
    }

    /// <summary>Level progress, kept in PlayerPrefs under "MadLevelProfile/LEVEL/PROPERTY".</summary>
    public static class MadLevelProfile
    {
        const string Prefix = "MadLevelProfile/";

        public static void SetCompleted(string levelName, bool completed) { SetLevelBoolean(levelName, "completed", completed); }
        public static bool IsCompleted(string levelName) { return GetLevelBoolean(levelName, "completed"); }

        public static void SetLevelBoolean(string levelName, string property, bool value)
        {
            PlayerPrefs.SetInt(Prefix + levelName + "/" + property, value ? 1 : 0);
        }

        public static bool GetLevelBoolean(string levelName, string property)
        {
            return PlayerPrefs.GetInt(Prefix + levelName + "/" + property) == 1;
        }

        public static void SetLevelString(string levelName, string property, string value)
        {
            PlayerPrefs.SetString(Prefix + levelName + "/" + property, value);
        }

        public static void Reset()
        {
            foreach (var key in PlayerPrefs.Keys.Where(k => k.StartsWith(Prefix))) PlayerPrefs.DeleteKey(key);
        }
    }

    public class MadSprite : MonoBehaviour
    {
        public delegate void Action(MadSprite sprite);
        public Action onMouseEnter, onMouseExit, onMouseDown, onTap;

        public void AnimScaleTo(Vector3 scale, float time, MadiTween.EaseType easing) { transform.DOScale(scale, time); }
    }

    public class MadiTween
    {
        public enum EaseType { easeOutElastic }
    }
}

namespace MadLevelManager.Actions
{
    /// <summary>Placeholder so the namespace resolves.</summary>
    public class MadLevelAction { }
}

namespace Spine.Unity
{
    /// <summary>Placeholder so the namespace resolves (the Spine runtime is not here).</summary>
    public class SkeletonGraphic { }
}

/// <summary>Stand-in for the ad plug-in's script: there is no ad service here, so it only says so.</summary>
public class admobdemo : MonoBehaviour
{
    public static int shown;

    public void ShowAD()
    {
        shown++;
        print("ad shown (stand-in: no ad service)");
    }
}
