/*
 * Plugin entry point that wires PlayerHandlers.OnJoined to the player Joined event while enabled.
 */
using Server = Exiled.Events.Handlers.Server;
using System;
using Exiled.API.Features;
using RemoteAdminPrefixes.Handlers;

namespace RemoteAdminPrefixes
{
    public sealed class RemoteAdminPrefixes : Plugin<Config>
    {
        private PlayerHandlers _playerHandlers;

        public override string Author { get; } = "ExampleDev";
        public override string Name { get; } = "RemoteAdminPrefixes";
        public override string Prefix { get; } = "RemoteAdminPrefixes";
        public override Version Version { get; } = new Version(1, 0, 0);

        public override void OnEnabled()
        {
            // A fresh handler is created on each enable. OnDisabled detaches the delegate of this
            // same instance, so it relies on OnEnabled having run first.
            _playerHandlers = new PlayerHandlers();
            Exiled.Events.Handlers.Player.Joined += _playerHandlers.OnJoined;
            base.OnEnabled();
        }

        public override void OnDisabled()
        {
            // Removal matches only because the delegate targets the instance stored in
            // _playerHandlers.
            Exiled.Events.Handlers.Player.Joined -= _playerHandlers.OnJoined;
            base.OnDisabled();
        }
    }
}
