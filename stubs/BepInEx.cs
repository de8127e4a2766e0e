// Stand-in for BepInEx, the loader that hosts the plug-in; its settings read no file.
using System.Reflection;

namespace BepInEx
{
    public class BepInPlugin(string GUID, string Name, string Version) : System.Attribute
    {
        public string GUID = GUID, Name = Name, Version = Version;
    }

    public class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        public Configuration.ConfigFile Config { get; } = new();
        /// <summary>
        /// Builds a new log source on every access, unlike BepInEx, which creates one when the
        /// plug-in is constructed and keeps it.
        /// </summary>
        protected Logging.ManualLogSource Logger => new(GetType().GetCustomAttribute<BepInPlugin>().Name);
    }
}

namespace BepInEx.Configuration
{
    public class ConfigEntry<T>(T value)
    {
        public T Value = value;
    }

    public class ConfigFile
    {
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description) => new(defaultValue);
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource(string sourceName)
    {
        public void LogInfo(object data) => System.Console.WriteLine($"[Info: {sourceName}] {data}");
    }
}
