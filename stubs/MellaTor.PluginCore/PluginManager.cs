// Stands in for the dashboard host's plug-in API: the plug-in contract and its start result.
using System;

namespace MellaTor.PluginCore.PluginManager
{
    public interface IPlugin
    {
        IPluginInitializationResult Initialize();
    }

    public interface IPluginInitializationResult
    {
        IPlugin Plugin { get; set; }

        Exception Exception { get; set; }
    }

    public class PluginInitializationException : Exception
    {
        public PluginInitializationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

namespace MellaTor.PluginCore.StandardPlugin
{
    using MellaTor.PluginCore.PluginManager;

    public class PluginInitializationResult : IPluginInitializationResult
    {
        public IPlugin Plugin { get; set; }

        public Exception Exception { get; set; }
    }
}
