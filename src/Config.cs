/*
 * Plugin settings: enabled by default, debug off by default.
 */
using Exiled.API.Interfaces;

namespace RemoteAdminPrefixes
{
    public sealed class Config : IConfig
    {
        public bool IsEnabled { get; set; } = true;
        public bool Debug { get; set; } = false;
    }
}
