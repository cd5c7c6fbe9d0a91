/*
 * Checks the lobby's new-badge store. Adding an icon twice keeps one entry, the lobby icons' new
 * marks follow the list, and the list is saved to lobbynewactive.bytes so a fresh session reads it
 * back. StartLobby waits for the catcher manager and a nonzero completion state before any badge
 * call.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using IconType = LobbyNewActiveDataManager.eLobbyIconType;

public class LobbyNewBadgeTests : ServerTest
{
    static LobbyNewActiveDataManager Badges { get { return kSingleton<LobbyNewActiveDataManager>.Instance; } }

    static bool Shown(IconType type)
    {
        return Lobby.singletone.newIcons.Single(i => i.type == type).newMark.activeSelf;
    }

    void StartLobby()
    {
        Scene.BuildLobby();
        Until(() => kSingletonPersistent<CatcherDataManager>.HasInstance() && Badges.currentState != 0);
    }

    [Fact]
    public void Badges_are_saved_read_back_at_the_next_start_removed_and_cleared()
    {
        StartLobby();
        Badges.AddLobbyNewActiveData(IconType.Lobby_Mail);
        Badges.AddLobbyNewActiveData(IconType.Lobby_Mail);
        Badges.AddLobbyNewActiveData(IconType.Lobby_FishBook);
        Assert.True(Shown(IconType.Lobby_Mail));
        // Duplicate adds collapse into one list entry.
        Assert.Single(Badges.lobbyNewActiveDataList, d => d.lobbyIconType == (int)IconType.Lobby_Mail);

        Badges.RemoveLobbyNewActiveData(IconType.Lobby_Mail);
        Assert.False(Badges.ContainsToLobbyIconType(IconType.Lobby_Mail));

        Until(() => Shown(IconType.Lobby_Catcher));
        GameObject.Find("Lobby/CatcherButton").SendMessage("OnClick");
        Assert.False(Shown(IconType.Lobby_Catcher));

        // With the server's catcher list emptied, the new session restores the fish book badge,
        // keeps mail removed and brings no catcher badge back.
        Server.State["Catcher"]["List"] = new Newtonsoft.Json.Linq.JArray();
        PlayerLoop.Reset();
        NewPlayerSession();
        StartLobby();
        Assert.True(Shown(IconType.Lobby_FishBook));
        Assert.False(Shown(IconType.Lobby_Mail));
        Assert.False(Badges.ContainsToLobbyIconType(IconType.Lobby_Catcher));

        Badges.ClearLobbyNewActiveData();
        NewPlayerSession();
        Badges.Init();
        Assert.Empty(Badges.lobbyNewActiveDataList);
        // FileInfo.Length throws when the file is missing, so this also checks that clearing
        // leaves a 4-byte file in place.
        Assert.Equal(4, new FileInfo(Path.Combine(DataPath, "lobbynewactive.bytes")).Length);
    }
}
