// A plain stand-in for the game's Verse and UnityEngine, and a small working replacement for HugsLib
// whose settings are saved to ModSettings.txt in the working folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object { }
}

namespace Verse
{
    public class ThingDef
    {
        public string defName;
        /// <summary>
        /// Every ThingDef here gets a MoteProperties and a GraphicData, whereas in Verse both
        /// fields stay null unless the def's XML sets them.
        /// </summary>
        public MoteProperties mote = new MoteProperties();
        public GraphicData graphicData = new GraphicData();
    }

    public class MoteProperties
    {
        public float fadeInTime, solidTime, fadeOutTime;
    }

    public class GraphicData
    {
        public string texPath;
    }

    public static class DefDatabase<T>
    {
        public static List<T> AllDefs = new List<T>();
    }

    public static class Log
    {
        public static void Message(string text) { Console.WriteLine(text); }
    }

    public static class Translator
    {
        public static string Translate(this string key) { return key; }
    }
}

namespace HugsLib
{
    public abstract class ModBase
    {
        public abstract string ModIdentifier { get; }
        public Settings.ModSettingsPack Settings = new Settings.ModSettingsPack();
        public virtual void DefsLoaded() { }
        public virtual void SettingsChanged() { }
    }
}

namespace HugsLib.Settings
{
    public class SettingHandle<T>
    {
        public T Value;
        public override string ToString() { return Value.ToString(); }
    }

    public class ModSettingsPack
    {
        private const string FileName = "ModSettings.txt";
        private Dictionary<string, object> handles = File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => (object)pair[1])
            : new Dictionary<string, object>();

        /// <summary>
        /// Title and description are ignored here, while HugsLib shows them in its mod settings
        /// dialog.
        /// </summary>
        public SettingHandle<T> GetHandle<T>(string name, string title, string description, T defaultValue)
        {
            handles.TryGetValue(name, out object saved);
            if (!(saved is SettingHandle<T> handle))
            {
                handles[name] = handle = new SettingHandle<T> { Value = saved == null ? defaultValue : (T)Convert.ChangeType(saved, typeof(T)) };
            }
            return handle;
        }

        public void Save()
        {
            File.WriteAllLines(FileName, handles.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}
