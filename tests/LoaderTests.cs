/*
 * Drives the plug-in's Loader through the same callbacks the host fires, then checks which players
 * move and what reaches the captured console. Each test instance resets the static player list,
 * the event hooks and the Custom path, then loads again. Level entry is simulated by writing
 * SpawnData.json and invoking OnEnterLevel, and a frame is simulated by sending Update.
 */
using GameData;
using Globals;
using GTFO.API;
using MTFO.Managers;
using Player;
using PlayerSpawnApart;
using UnityEngine;
using Xunit;

public class LoaderTests
{
    private readonly StringWriter output = new();
    /// <summary>
    /// Each instance gets a fresh temporary folder, so spawn files from one test never leak into
    /// another.
    /// </summary>
    private readonly string custom = Directory.CreateTempSubdirectory().FullName;
    /// <summary>
    /// This aliases the static list, so the Clear below also empties the list the loader reads.
    /// </summary>
    private readonly List<PlayerAgent> players = PlayerManager.PlayerAgentsInLevel;

    // Loads the plug-in as BepInEx and GTFO-API do, with players in slots 0 to 4 at the origin.
    public LoaderTests()
    {
        Console.SetOut(output);
        ConfigManager.CustomPath = custom;
        // The hooks are static, so handlers from an earlier instance's Load are dropped before
        // this instance loads.
        EventAPI.OnManagersSetup = LevelAPI.OnEnterLevel = null;
        Global.Current = new GameObject().AddComponent<Global>();
        players.Clear();
        // Five agents are one more than the four spawn fields, which lets a test check that slot 4
        // is left alone.
        for (int slot = 0; slot < 5; slot++)
            players.Add(new PlayerAgent { PlayerSlotIndex = slot });
        PlayerManager.LocalPlayer = players[0];
        // Layout 5 matches MainLevelLayoutID in the enabled entries below.
        RundownManager.ActiveExpedition.LevelLayoutData = 5;
        new Loader().Load();
        // EnterLevel writes into the PlayerSpawnApart folder, and File.WriteAllText throws if that
        // folder does not exist.
        EventAPI.OnManagersSetup!();
    }

    private void EnterLevel(string spawnData)
    {
        File.WriteAllText(Path.Combine(custom, "PlayerSpawnApart", "SpawnData.json"), spawnData);
        LevelAPI.OnEnterLevel!();
    }

    [Fact]
    public void LoadCreatesTheFolderAndLogs()
    {
        Assert.True(Directory.Exists(Path.Combine(custom, "PlayerSpawnApart")));
        Assert.Contains("Plugin PlayerSpawnApart Loaded! :)", output.ToString());
    }

    [Fact]
    public void EnabledEntryForTheLevelTeleportsSlots0To3AndLeavesOthers()
    {
        EnterLevel("""[{"MainLevelLayoutID":5,"InternalEnabled":true,"Player1Spawn":{"x":1},"Player2Spawn":{"x":2},"Player3Spawn":{"x":3},"Player4Spawn":{"x":4}}]""");
        // Player1Spawn to Player4Spawn carry x = 1 to 4 and land on slots 0 to 3, while slot 4
        // keeps x = 0.
        Assert.Equal(new[] { 1f, 2f, 3f, 4f, 0f }, players.Select(p => p.Position.x));
    }

    [Fact]
    public void DisabledEntryOrOtherLayoutMovesNobody()
    {
        // The first entry matches layout 5 but is disabled, and the second is enabled but targets
        // layout 6.
        EnterLevel("""[{"MainLevelLayoutID":5,"InternalEnabled":false,"Player1Spawn":{"x":1}},{"MainLevelLayoutID":6,"InternalEnabled":true,"Player1Spawn":{"x":1}}]""");
        Assert.All(players, p => Assert.Equal(default, p.Position));
    }

    [Fact]
    public void NoSpawnFileLogsErrorsAndMovesNobody()
    {
        // The level is entered without writing SpawnData.json.
        LevelAPI.OnEnterLevel!();
        Assert.Contains("There is no teleport data set up!\nPlace teleport data in Custom/PlayerSpawnApart", output.ToString());
        Assert.All(players, p => Assert.Equal(default, p.Position));
    }

    [Fact]
    public void PressingXLogsTheLocalPlayersPosition()
    {
        players[0].Position = new Vector3 { x = 1, y = 2, z = 3 };
        Input.Down = KeyCode.X;
        // This simulates one frame: Update runs on every component of Global's GameObject.
        Global.Current.gameObject.SendMessage("Update");
        Assert.Contains("\nX:1\nY:2\nZ:3", output.ToString());
    }
}
