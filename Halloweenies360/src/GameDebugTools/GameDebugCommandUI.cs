using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Halloweenies360.GameDebugTools
{
    /// <summary>
    /// Describes the message type
    /// </summary>
    public enum DebugCommandMessage
    {
        /// <summary>Standard message</summary>
        Standard = 0x01,
        /// <summary>Error message</summary>
        Error = 0x02,
        /// <summary>Warning message</summary>
        Warning = 0x03
    }
}

namespace Halloweenies360.GameDebugTools
{
    /// <summary>
    /// Describes the delegate for a command exec function
    /// </summary>
    /// <param name="host">Debug command UI</param>
    /// <param name="command">Command</param>
    /// <param name="arguments">Command arguments</param>
    public delegate void DebugCommandExecute(IDebugCommandHost host, string command, IList<string> arguments);
}

namespace Halloweenies360.GameDebugTools
{
    /// <summary>
    /// Describes a class that wants to react to internal messages
    /// </summary>    
    public interface IDebugEchoListner
    {
        /// <summary>
        /// Called when an internal message is generated
        /// </summary>
        /// <param name="messageType">Type of message</param>
        /// <param name="text">Message</param>
        void Echo(DebugCommandMessage messageType, string text);
    }
}

namespace Halloweenies360.GameDebugTools
{
    /// <summary>
    /// A debug command host echoes messages and executes commands.
    /// </summary>
    public interface IDebugCommandHost : IDebugEchoListner, IDebugCommandExecutioner
    {
    }
}
