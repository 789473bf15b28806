// Stand-ins for the host this plug-in runs in: BepInEx, Il2CppInterop, Unity, the game, GTFO-API
// and MTFO. They hold only the members that the plug-in and the host's part (example, tests) call.
using System.Reflection;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version) { }
    }

    public class LogSource
    {
        public void LogInfo(object data) => Console.WriteLine(data);
    }
}

namespace BepInEx.Unity.IL2CPP
{
    public abstract class BasePlugin
    {
        public LogSource Log = new();
        public abstract void Load();
    }
}

namespace Il2CppInterop.Runtime.Injection
{
    public static class ClassInjector
    {
        /// <summary>
        /// The body is empty and registers nothing, unlike Il2CppInterop, which registers the
        /// managed type with the IL2CPP runtime.
        /// </summary>
        public static void RegisterTypeInIl2Cpp<T>() { }
    }
}

namespace UnityEngine
{
    public class Object { }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject = null!;
    }

    public class GameObject : Object
    {
        private readonly List<MonoBehaviour> components = new();

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new() { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the named method on every component, as Unity does with Update each frame.
        public void SendMessage(string methodName)
        {
            // A component that lacks the method is skipped silently here, unlike Unity, which by
            // default logs an error when no component receives the message.
            foreach (MonoBehaviour component in components)
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public enum KeyCode { X }

    public static class Input
    {
        public static KeyCode? Down;
        /// <summary>
        /// This stays true on every call while Down is set, unlike Unity, which reports a key only
        /// during the frame it was pressed.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => Down == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
    }
}

namespace Globals
{
    public class Global : UnityEngine.MonoBehaviour
    {
        public static Global Current = null!;
    }
}

namespace Player
{
    public class PlayerAgent
    {
        public int PlayerSlotIndex;
        public UnityEngine.Vector3 Position;
        public void TeleportTo(UnityEngine.Vector3 position) => Position = position;
    }

    public static class PlayerManager
    {
        public static List<PlayerAgent> PlayerAgentsInLevel = new();
        public static PlayerAgent LocalPlayer = null!;
        public static PlayerAgent GetLocalPlayerAgent() => LocalPlayer;
    }
}

namespace GameData
{
    public class ExpeditionInTierData
    {
        public uint LevelLayoutData;
    }

    public static class RundownManager
    {
        public static ExpeditionInTierData ActiveExpedition = new();
    }
}

namespace SNetwork { class Empty { } }
namespace Agents { class Empty { } }
namespace ChainedPuzzles { class Empty { } }
namespace Localization { class Empty { } }
namespace LevelGeneration { class Empty { } }
namespace SteamworksNative { class Empty { } }

namespace GTFO.API
{
    public static class EventAPI
    {
        public static Action? OnManagersSetup;
    }

    public static class LevelAPI
    {
        public static Action? OnEnterLevel, OnLevelCleanup;
    }
}

namespace GTFO.API.JSON
{
    public static class JsonSerializer
    {
        private static readonly System.Text.Json.JsonSerializerOptions options = new() { IncludeFields = true, PropertyNameCaseInsensitive = true };
        public static T? Deserialize<T>(string json) => System.Text.Json.JsonSerializer.Deserialize<T>(json, options);
    }
}

namespace MTFO.Managers
{
    public static class ConfigManager
    {
        public static string CustomPath = "";
    }
}
