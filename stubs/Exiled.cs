// Stand-in for the EXILED framework: the members this plugin calls, and the loader's part.
using System;
using System.Collections.Generic;
using CommandSystem;
using Exiled.API.Interfaces;
using Exiled.Events.EventArgs.Player;
using PlayerRoles;
using UnityEngine;

namespace Exiled.API.Interfaces
{
    public interface IConfig
    {
        bool IsEnabled { get; set; }
    }
}

namespace Exiled.API.Features
{
    public abstract class Plugin<TConfig> where TConfig : IConfig, new()
    {
        /// <summary>
        /// Here the config is only default-constructed, whereas EXILED fills a plugin's config from
        /// the server's config files.
        /// </summary>
        public TConfig Config { get; } = new TConfig();
        public abstract string Author { get; }
        public abstract string Name { get; }
        public abstract string Prefix { get; }
        public abstract Version Version { get; }

        public virtual void OnEnabled() { }

        public virtual void OnDisabled() { }

        // The loader's part: an enabled plugin's commands go to the handlers their attributes name.
        public void Load()
        {
            if (!Config.IsEnabled)
                return;
            foreach (Type type in GetType().Assembly.GetTypes())
                foreach (CommandHandlerAttribute attribute in type.GetCustomAttributes(typeof(CommandHandlerAttribute), false))
                {
                    var command = (ICommand)Activator.CreateInstance(type);
                    CommandHandler.Get(attribute.Handler).Commands[command.Command] = command;
                }
            OnEnabled();
        }
    }

    public class Player : ICommandSender
    {
        private static readonly Dictionary<int, Player> Joined = new Dictionary<int, Player>();

        public Player(int id, string nickname, UserGroup group)
        {
            Id = id;
            Nickname = nickname;
            Group = group;
            GameObject = new GameObject(nickname);
            Joined[id] = this;
        }

        public int Id { get; }
        public string Nickname { get; }
        public UserGroup Group { get; private set; }
        public bool RemoteAdminAccess => Group != null;
        public RoleTypeId Appearance { get; set; }
        public GameObject GameObject { get; }
        public Transform Transform => GameObject.transform;

        public Vector3 Position
        {
            get => Transform.position;
            set => Transform.position = value;
        }

        public static Player Get(ICommandSender sender) => sender as Player;

        public static bool TryGet(string id, out Player player)
        {
            player = null;
            return int.TryParse(id, out int number) && Joined.TryGetValue(number, out player);
        }

        // The group's rank text becomes the name, and the permissions handler knows it by that name.
        public void SetRank(string name, UserGroup group)
        {
            group.BadgeText = name;
            ServerStatic.GetPermissionsHandler().Groups[name] = group;
            Group = group;
        }
    }
}

namespace Exiled.API.Extensions
{
    public static class PlayerExtensions
    {
        public static void ChangeAppearance(this Features.Player player, RoleTypeId role) => player.Appearance = role;
    }
}

namespace Exiled.Events.EventArgs.Player
{
    public class JoinedEventArgs
    {
        public JoinedEventArgs(API.Features.Player player) => Player = player;

        public API.Features.Player Player { get; }
    }
}

namespace Exiled.Events.Handlers
{
    public static class Player
    {
        public static event Action<JoinedEventArgs> Joined;

        public static void OnJoined(JoinedEventArgs ev) => Joined?.Invoke(ev);
    }

    public static class Server
    {
    }
}
