// Stand-in for BepInEx, the plugin loader: only what the plugin and the example call.
using System;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public string Name { get; }
        public string Version { get; }

        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.Name = Name;
            this.Version = Version;
        }
    }

    public class BaseUnityPlugin
    {
    }
}
