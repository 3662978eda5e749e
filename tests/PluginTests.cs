/*
 * Drives the plugin through the stub server. xUnit builds a new class instance for each test, and
 * its constructor loads a fresh plugin, joins player 1 with the all-permission rank "Server Owner"
 * and joins player 2 with no group; Dispose then disables that plugin. The player registry, the
 * command handlers, the scene and the player list are static, so they carry over between tests.
 * Rejoining ids 1 and 2 replaces their registry entries, and each Load puts a new command instance
 * under the same name.
 */
using System;
using CommandSystem;
using Exiled.API.Features;
using Exiled.Events.EventArgs.Player;
using PlayerRoles;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public sealed class PluginTests : IDisposable
{
    private const string Refused = "У Вас нет прав, что бы использовать эту команду";
    private static readonly PlayerList List = new GameObject("PlayerList").AddComponent<PlayerList>();
    /// <summary>
    /// This is the position the mod command is expected to move players to.
    /// </summary>
    private static readonly Vector3 Tower = new Vector3(40, 1015, -32.6f);
    private readonly RemoteAdminPrefixes.RemoteAdminPrefixes plugin = new RemoteAdminPrefixes.RemoteAdminPrefixes();
    private readonly Player admin, plain;

    public PluginTests()
    {
        plugin.Load();
        admin = Join(1, "Server Owner");
        plain = Join(2, null);
    }

    public void Dispose() => plugin.OnDisabled();

    private static Player Join(int id, string rank)
    {
        // A null rank gives no group, so every permission check made for this player fails.
        var player = new Player(id, "player" + id + rank, rank == null ? null : new UserGroup { BadgeText = rank, Permissions = (PlayerPermissions)ulong.MaxValue });
        var entry = new GameObject(player.Nickname);
        // In hex RGB this colour is FF8000, because 0.5 × 255 = 127.5 rounds to even, giving 128 =
        // 0x80; FF8000 is the badge colour the first test expects.
        entry.AddComponent<Text>().color = new Color(1, 0.5f, 0);
        entry.transform.SetParent(List.transform);
        // The entry is parented before Joined is raised, so a Joined handler can already find it
        // under the list.
        Exiled.Events.Handlers.Player.OnJoined(new JoinedEventArgs(player));
        return player;
    }

    private static (bool, string) Run<THandler>(Player sender, string line)
    {
        // The split keeps empty words, so a double space would produce an empty argument. The
        // first word is looked up case-insensitively, which lets "Size" match, and an unregistered
        // name throws KeyNotFoundException.
        string[] words = line.Split(' ');
        bool done = CommandHandler.Get(typeof(THandler)).Commands[words[0]].Execute(new ArraySegment<string>(words, 1, words.Length - 1), sender, out string response);
        return (done, response);
    }

    [Fact]
    public void JoiningAdminGetsInitialsAndEntryColour()
    {
        Assert.Equal("SO", admin.Group.ToString());
        Assert.Equal("FF8000", admin.Group.BadgeColor);
        Assert.Null(plain.Group);
    }

    [Fact]
    public void DisabledPluginLeavesJoiningAdminsAlone()
    {
        // The constructor's plugin is disabled before this join, so the rank text stays as given.
        plugin.OnDisabled();
        Assert.Equal("Head Admin", Join(3, "Head Admin").Group.ToString());
        // With IsEnabled false, Load returns before OnEnabled, so this join also keeps its rank.
        var off = new RemoteAdminPrefixes.RemoteAdminPrefixes();
        off.Config.IsEnabled = false;
        off.Load();
        Assert.Equal("Head Admin", Join(4, "Head Admin").Group.ToString());
    }

    [Fact]
    public void ModBringsTargetAndSenderToTheTower()
    {
        Assert.True(Run<RemoteAdminCommandHandler>(admin, "mod 2").Item1);
        Assert.Equal((Tower, RoleTypeId.Tutorial), (plain.Position, plain.Appearance));
        Assert.Equal((Tower, RoleTypeId.Tutorial), (admin.Position, admin.Appearance));
    }

    [Fact]
    public void ModMovesOnlySenderForUnknownIdAndRefusesBadCalls()
    {
        // Any argument count other than one returns the usage text, and a sender without a group
        // is refused; none of these calls moves the admin.
        Assert.Equal((false, "mod [id]"), Run<RemoteAdminCommandHandler>(admin, "mod"));
        Assert.Equal((false, "mod [id]"), Run<RemoteAdminCommandHandler>(admin, "mod 1 2"));
        Assert.Equal((false, Refused), Run<RemoteAdminCommandHandler>(plain, "mod 1"));
        Assert.Equal(default(Vector3), admin.Position);
        // An unknown target id still succeeds, but only the sender is moved.
        Assert.True(Run<RemoteAdminCommandHandler>(admin, "mod 9").Item1);
        Assert.Equal((Tower, default(Vector3)), (admin.Position, plain.Position));
    }

    [Fact]
    public void SizeScalesPlayerAndChildrenAndCompounds()
    {
        var hat = new GameObject("hat");
        hat.transform.SetParent(admin.Transform);
        // Two runs compound, giving 1.25 × 1.25 = 1.5625 on x and 0.75 × 0.75 = 0.5625 on z, on
        // the player and also on the hat parented under it.
        Assert.True(Run<ClientCommandHandler>(admin, "size 1.25 1 0.75").Item1);
        Assert.True(Run<ClientCommandHandler>(admin, "size 1.25 1 0.75").Item1);
        Assert.Equal(new Vector3(1.5625f, 1, 0.5625f), admin.Transform.localScale);
        Assert.Equal(new Vector3(1.5625f, 1, 0.5625f), hat.transform.localScale);
    }

    [Fact]
    public void SizeRefusesBadFactorsAndUnpermittedSenders()
    {
        // A factor outside 0.75–1.25 gives the range message, a non-numeric factor fails with a
        // null response, and two or four factors give the usage text; the scale is left unchanged
        // in every case.
        Assert.Equal((false, "Значения должны быть в диапазоне от 0.75 до 1.25"), Run<ClientCommandHandler>(admin, "Size 2 1 1"));
        Assert.Equal((false, null), Run<ClientCommandHandler>(admin, "Size 1 x 1"));
        Assert.Equal((false, "Size [x y z]"), Run<ClientCommandHandler>(admin, "Size 1 1"));
        Assert.Equal((false, "Size [x y z]"), Run<ClientCommandHandler>(admin, "Size 1 1 1 1"));
        Assert.Equal((false, Refused), Run<ClientCommandHandler>(plain, "Size 1 1 1"));
        Assert.Equal(new Vector3(1, 1, 1), admin.Transform.localScale);
    }
}
