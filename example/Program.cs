// The host's part: loads the plug-in, enters a level and runs a frame. Arguments: Custom folder, layout ID.
using GameData;
using Globals;
using GTFO.API;
using MTFO.Managers;
using Player;
using PlayerSpawnApart;
using UnityEngine;

ConfigManager.CustomPath = args[0];
Global.Current = new GameObject().AddComponent<Global>();
new Loader().Load();
EventAPI.OnManagersSetup!();

RundownManager.ActiveExpedition.LevelLayoutData = uint.Parse(args[1]);
for (int slot = 0; slot < 4; slot++)
    PlayerManager.PlayerAgentsInLevel.Add(new PlayerAgent { PlayerSlotIndex = slot, Position = new Vector3 { x = slot } });
PlayerManager.LocalPlayer = PlayerManager.PlayerAgentsInLevel[0];
LevelAPI.OnEnterLevel!();
foreach (PlayerAgent player in PlayerManager.PlayerAgentsInLevel)
    Console.WriteLine($"Slot {player.PlayerSlotIndex}: {player.Position.x} {player.Position.y} {player.Position.z}");

Input.Down = KeyCode.X;
Global.Current.gameObject.SendMessage("Update");
