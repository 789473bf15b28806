/*
 * Registers a MonoBehaviour with IL2CPP when the plugin loads, adds it to the Global object once
 * managers are set up, and hooks it to the level enter and cleanup events. On level entry it reads
 * a JSON list of spawn entries from a folder under the custom path. For each enabled entry whose
 * layout ID matches the active expedition, it teleports every player to the position for their
 * slot. Pressing X at any time logs the local player's position.
 */
using BepInEx;
using BepInEx.Unity.IL2CPP;
using GTFO.API;
using MTFO.Managers;

namespace PlayerSpawnApart
{
    [BepInPlugin(GUID, MODNAME, VERSION)]
    public class Loader : BasePlugin
    {
        public const string MODNAME = "PlayerSpawnApart";
        public const string AUTHOR = "Eldevia";
        public const string GUID = "com.Eldevia.PlayerSpawnApart";
        public const string VERSION = "1.0.0";
        public override void Load()
        {
            // Registration has to come first, because the AddComponent call below can only create
            // an injected type once IL2CPP knows about it.
            Il2CppInterop.Runtime.Injection.ClassInjector.RegisterTypeInIl2Cpp<PlayerSpawnApart>();
            EventAPI.OnManagersSetup += delegate ()
            {
                PlayerSpawnApart spawnApart = Global.Current.gameObject.AddComponent<PlayerSpawnApart>();

                LevelAPI.OnEnterLevel += spawnApart.LevelStarted;
                LevelAPI.OnLevelCleanup += spawnApart.LevelCleanup;
            };

            // Creates the folder that ReadData looks in, so the JSON file has a place to go.
            Directory.CreateDirectory(Path.Combine(ConfigManager.CustomPath, MODNAME));
            Log.LogInfo($"Plugin {MODNAME} Loaded! :)");
        }

    }
    internal class PlayerSpawnApart : MonoBehaviour
    {
        private static List<PlayerSpawnData>? spawnData;
        public uint levelLayoutID;

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.X) && PlayerManager.GetLocalPlayerAgent() != null)
            {
                Debug.Log("\nX:" + PlayerManager.GetLocalPlayerAgent().Position.x + "\nY:" + PlayerManager.GetLocalPlayerAgent().Position.y + "\nZ:" + PlayerManager.GetLocalPlayerAgent().Position.z);
            }
        }
        public void LevelStarted()
        {
            // If the file is missing, no one is teleported and spawnData keeps whatever it held
            // from an earlier level.
            if (ReadData() is null)
            {
                Debug.LogError("There is no teleport data set up!");
                Debug.LogError("Place teleport data in Custom/PlayerSpawnApart");
                return;
            }
            spawnData = ReadData();

            levelLayoutID = RundownManager.ActiveExpedition.LevelLayoutData;
            // Each enabled matching entry is applied in list order. If two enabled entries share
            // layout 5, players are moved twice and end at the second entry's positions.
            for (int i = 0; i < spawnData.Count; i++)
            {
                if (spawnData[i].MainLevelLayoutID == levelLayoutID && spawnData[i].InternalEnabled == true)
                {
                    foreach (PlayerAgent player in PlayerManager.PlayerAgentsInLevel)
                    {
                        // Slots 0 to 3 map to Player1Spawn through Player4Spawn. Any other slot
                        // index stays where it spawned.
                        switch (player.PlayerSlotIndex)
                        {
                            case 0:
                                player.TeleportTo(spawnData[i].Player1Spawn);
                                break;

                            case 1:
                                player.TeleportTo(spawnData[i].Player2Spawn);
                                break;

                            case 2:
                                player.TeleportTo(spawnData[i].Player3Spawn);
                                break;

                            case 3:
                                player.TeleportTo(spawnData[i].Player4Spawn);
                                break;
                        }
                    }
                }
            }
        }

        public void LevelCleanup()
        {

        }
        static private List<PlayerSpawnData>? ReadData()
        {
            // Resolves to CustomPath/PlayerSpawnApart/SpawnData.json, inside the folder that Load
            // creates.
            string path = Path.Combine(ConfigManager.CustomPath, Loader.MODNAME, "SpawnData.json");
            if (!File.Exists(path))
            {
                return null;
            }
            return GTFO.API.JSON.JsonSerializer.Deserialize<List<PlayerSpawnData>>(File.ReadAllText(path));
        }

    }

}
