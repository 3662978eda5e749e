/*
 * Runs when a player joins. For players with remote-admin access, it builds a rank abbreviation
 * from the first character of each space-separated word of the group's string form. It then sets
 * that uppercased text as the rank and copies a player-list entry's text color into the group
 * badge color. Finally it refreshes permissions.
 */
using Exiled.API.Features;
using Exiled.Events.EventArgs.Player;
using UnityEngine;
using UnityEngine.UI;


namespace RemoteAdminPrefixes.Handlers
{
    public class PlayerHandlers
    {
        public void OnJoined(JoinedEventArgs ev)
        {
            if (ev.Player.RemoteAdminAccess)
            {
                Player player = ev.Player;
                string rank = player.Group.ToString();
                // A group string of "head admin" becomes "ha", then "HA" after ToUpper.
                string[] words = rank.Split(' '); 
                string result = "";  
                
                foreach (string word in words)
                {
                    result += word[0];  
                }
                result = result.ToUpper();
                player.SetRank(result, player.Group);
                var group = ServerStatic.GetPermissionsHandler().GetGroup(player.Group.ToString());

                var playerList = GameObject.FindObjectOfType<PlayerList>();

                // Finds the player-list child named after the player's nickname and reads the
                // color of its first Text component.
                var entryText =  playerList.transform.FindChild(player.Nickname).GetComponentInChildren<Text>();
                
                group.BadgeColor = ColorUtility.ToHtmlStringRGB(entryText.color);
                
                ServerStatic.GetPermissionsHandler().RefreshPermissions();
            }
        }
    }
}
