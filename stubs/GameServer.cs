// Stand-in for the game server's types: commands, permissions, groups and the player list.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CommandSystem
{
    public interface ICommandSender
    {
        UserGroup Group { get; }
    }

    public interface ICommand
    {
        string Command { get; }
        bool Execute(ArraySegment<string> arguments, ICommandSender sender, out string response);
    }

    public sealed class CommandHandlerAttribute : Attribute
    {
        public CommandHandlerAttribute(Type handler) => Handler = handler;

        public Type Handler { get; }
    }

    // One instance a handler type; finds its commands by name, case-insensitively.
    public abstract class CommandHandler
    {
        private static readonly Dictionary<Type, CommandHandler> Handlers = new Dictionary<Type, CommandHandler>();
        public readonly Dictionary<string, ICommand> Commands = new Dictionary<string, ICommand>(StringComparer.OrdinalIgnoreCase);

        public static CommandHandler Get(Type type)
        {
            if (!Handlers.TryGetValue(type, out CommandHandler handler))
                Handlers[type] = handler = (CommandHandler)Activator.CreateInstance(type);
            return handler;
        }
    }

    public sealed class RemoteAdminCommandHandler : CommandHandler
    {
    }

    public sealed class ClientCommandHandler : CommandHandler
    {
    }

    public static class ArgumentsExtensions
    {
        public static string At(this ArraySegment<string> arguments, int index) => ((IList<string>)arguments)[index];
    }
}

namespace PlayerRoles
{
    public enum RoleTypeId
    {
        /// <summary>
        /// In this stub None is 0 and so the default, whereas in the game None is -1 and 0 is
        /// another role.
        /// </summary>
        None,
        Tutorial,
    }
}

[Flags]
public enum PlayerPermissions : ulong
{
    BanningUpToDay = 1,
    PlayersManagement = 2,
}

public static class Misc
{
    public static bool CheckPermission(CommandSystem.ICommandSender sender, PlayerPermissions permission) =>
        sender.Group != null && sender.Group.Permissions.HasFlag(permission);
}

public class UserGroup
{
    public string BadgeText { get; set; }
    public string BadgeColor { get; set; }
    public PlayerPermissions Permissions { get; set; }

    public override string ToString() => BadgeText;
}

public class PermissionsHandler
{
    public readonly Dictionary<string, UserGroup> Groups = new Dictionary<string, UserGroup>();

    public UserGroup GetGroup(string name) => Groups.TryGetValue(name, out UserGroup group) ? group : null;

    // Groups are read where they stand, so there is nothing to reload.
    public void RefreshPermissions()
    {
    }
}

public static class ServerStatic
{
    private static readonly PermissionsHandler Handler = new PermissionsHandler();

    public static PermissionsHandler GetPermissionsHandler() => Handler;
}

public class PlayerList : MonoBehaviour
{
}
