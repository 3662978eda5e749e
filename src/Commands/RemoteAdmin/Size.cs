/*
 * Implements a client-console "Size" command for senders with the PlayersManagement permission. It
 * rescales the sender's own model. It needs exactly three numbers, each from 0.75 to 1.25. Each
 * Transform under the player's GameObject has its local scale multiplied by those factors.
 */
using CommandSystem;
using Exiled.API.Features;
using System;
using UnityEngine;



namespace RemoteAdminPrefixes.Commands.RemoteAdmin
{
    [CommandHandler(typeof(ClientCommandHandler))]
    public sealed class Size : ICommand
    {
        public string Command { get; } = "Size";

        public string[] Aliases { get; } = null;

        public string Description { get; } = "меняет размер игрока";

        public event EventHandler CanExecuteChanged;

        public bool Execute(ArraySegment<string> arguments, ICommandSender sender, out string response)
        {
            if (!Misc.CheckPermission(sender, PlayerPermissions.PlayersManagement))
            {
                response = "У Вас нет прав, что бы использовать эту команду";
                return false;
            }


            // Fewer than three arguments and, below, four or more both return the usage text.
            if (arguments.Count < 3)
            {
                response = "Size [x y z]";
                return false;
            }


            if (arguments.Count < 4)
            {
                // A value that does not parse as a float returns false with a null response, so
                // the sender gets no message.
                if (!float.TryParse(arguments.At(0), out float xf))
                {
                    response = null;
                    return false;
                }
                if (!float.TryParse(arguments.At(1), out float yf))
                {
                    response = null;
                    return false;
                }
                if (!float.TryParse(arguments.At(2), out float zf))
                {
                    response = null;
                    return false;
                }
                // Bounds are inclusive: 0.75 and 1.25 pass, while 0.7 or 1.3 on any axis rejects
                // the whole call.
                if (xf < 0.75 || xf > 1.25 || yf < 0.75 || yf > 1.25 || zf < 0.75 || zf > 1.25)
                {
                    response = "Значения должны быть в диапазоне от 0.75 до 1.25";
                    return false;
                }
                else
                {
                    Player player = Player.Get(sender);
                    // GetComponentsInChildren includes the root's own Transform as well as its
                    // descendants.
                    Transform[] transforms = player.GameObject.GetComponentsInChildren<Transform>();
                    foreach (Transform transform in transforms)
                    {
                        // The current scale is multiplied, not replaced, so repeated calls
                        // compound: running "Size 1.2 1.2 1.2" twice leaves a factor of 1.44.
                        transform.localScale = new Vector3(xf * transform.localScale.x, yf * transform.localScale.y, zf * transform.localScale.z);
                    }
                    response = "Ваш размер теперь - " + xf.ToString() + " " + yf.ToString() + " " + zf.ToString() + ".";
                    return true;
                }
            }
            else
            {
                response = "Size [x y z]";
                return false;
            }
        }
    }
}
