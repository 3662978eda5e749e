/*
 * Implements a remote-admin "mod" command for senders with the day-limited banning permission. It
 * gives one chosen player and the sender the Tutorial appearance, then moves both to one fixed
 * position. Exactly one argument is accepted. An unmatched argument falls back to the sender.
 */
using System;
using CommandSystem;
using Exiled.API.Extensions;
using Exiled.API.Features;
using PlayerRoles;
using UnityEngine;
using Player = Exiled.API.Features.Player;

namespace RemoteAdminPrefixes.Commands.RemoteAdmin
{
    [CommandHandler(typeof(RemoteAdminCommandHandler))]
    public sealed class ModId : ICommand
    {
        public string Command { get; } = "mod";

        public string[] Aliases { get; } = null;

        public string Description { get; } = "Вызывает человека в башню, для разбора ситуации";

        public event EventHandler CanExecuteChanged;

        public bool Execute(ArraySegment<string> arguments, ICommandSender sender, out string response)
        {
            if (!Misc.CheckPermission(sender, PlayerPermissions.BanningUpToDay))
            {
                response = "У Вас нет прав, что бы использовать эту команду";
                return false;
            }


            // Zero arguments and, below, more than one both return the usage text, so only a
            // single id gets through.
            if (arguments.Count < 1)
            {
                response = "mod [id]";
                return false;
            }

            // GetPlayer runs separately for each of the two target lines. If the id matches
            // nobody, both calls resolve to the sender, who is then changed four times.
            if (arguments.Count < 2)
            {
                GetPlayer(arguments.At(0),sender).ChangeAppearance(RoleTypeId.Tutorial);
                GetPlayer(arguments.At(0),sender).Position = new Vector3(40,1015,-32.6f);
                Player.Get(sender).ChangeAppearance(RoleTypeId.Tutorial);
                Player.Get(sender).Position = new Vector3(40,1015,-32.6f);
                // Success returns true with a null response.
                response = null;
                return true;
            }
            else
            {
                response = "mod [id]";
                return false;
            }
        }
        /// <summary>
        /// Returns the player Player.TryGet finds for the string, or the command sender when the
        /// lookup fails.
        /// </summary>
        Player GetPlayer(string playerForCheck, ICommandSender sender)
        {
            if (!Player.TryGet(playerForCheck, out Player target))
            {
                return Player.Get(sender);
            }

            return target;
        }
    }
    
}
