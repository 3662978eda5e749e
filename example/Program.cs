// Stands in for the game server's part: loads the plugin, then lets players join and run commands
// from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using CommandSystem;
using Exiled.API.Features;
using Exiled.Events.EventArgs.Player;
using UnityEngine;
using UnityEngine.UI;

// Simulates the server from standard input: a line "join <nickname> <hex colour> [rank words]"
// creates a player, and any other line "<id> <command> [args]" runs that player's command. A join
// gives the player a group with every permission when rank words follow, adds a coloured Text
// entry under the player list, then raises Joined. A command starting with "." goes to the client
// handler, and any other command goes to the remote admin handler. After every input line, every
// player's state is printed.
var plugin = new RemoteAdminPrefixes.RemoteAdminPrefixes();
plugin.Load();
var playerList = new GameObject("PlayerList").AddComponent<PlayerList>();
var players = new List<Player>();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Lines with fewer than two words are skipped, and so are join lines that have no colour.
    if (words.Length < 2 || words[0] == "join" && words.Length < 3)
        continue;
    if (words[0] == "join")
    {
        UserGroup group = words.Length > 3 ? new UserGroup { BadgeText = string.Join(" ", words.Skip(3)), Permissions = (PlayerPermissions)ulong.MaxValue } : null;
        // Ids start at 1, which matches the number that TryGet parses.
        var player = new Player(players.Count + 1, words[1], group);
        players.Add(player);
        int rgb = Convert.ToInt32(words[2], 16);
        var entry = new GameObject(player.Nickname);
        // For example, "ff8000" gives rgb 0xFF8000, so r = 255/255 = 1, g = 0x80/255 ≈ 0.502 and b
        // = 0.
        entry.AddComponent<Text>().color = new Color((rgb >> 16) / 255f, (rgb >> 8 & 255) / 255f, (rgb & 255) / 255f);
        entry.transform.SetParent(playerList.transform);
        Exiled.Events.Handlers.Player.OnJoined(new JoinedEventArgs(player));
    }
    else if (!Player.TryGet(words[0], out Player sender))
        Console.WriteLine($"no player {words[0]}");
    else if (!CommandHandler.Get(words[1].StartsWith(".") ? typeof(ClientCommandHandler) : typeof(RemoteAdminCommandHandler)).Commands.TryGetValue(words[1].TrimStart('.'), out ICommand command))
        Console.WriteLine($"unknown command {words[1]}");
    else
        Console.WriteLine($"{command.Execute(new ArraySegment<string>(words, 2, words.Length - 2), sender, out string response)}: {response}");
    foreach (Player p in players)
        Console.WriteLine($"  {p.Id} {p.Nickname} rank \"{p.Group}\" badge \"{p.Group?.BadgeColor}\" {p.Appearance} at {p.Position} scale {p.Transform.localScale}");
}
// Load only registers and enables the plugin when IsEnabled is true, so it is disabled only in
// that case.
if (plugin.Config.IsEnabled)
    plugin.OnDisabled();
