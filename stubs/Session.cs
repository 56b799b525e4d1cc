// Stand-in for Windows Installer's session (msi.dll), which this machine lacks.
using System;
using System.Collections.Generic;

namespace Microsoft.Deployment.WindowsInstaller
{
    public enum ActionResult { Success }

    public class CustomActionAttribute : Attribute { }

    public class Session
    {
        private readonly Dictionary<string, string> properties = new();

        public string this[ string name ]
        {
            get => properties.GetValueOrDefault(name, "");
            set
            {
                properties[name] = value;
                Log($"PROPERTY CHANGE: {name} = {value}");
            }
        }

        /// <summary>
        /// Prints to the console, where the real Session.Log writes the installer log.
        /// </summary>
        public void Log( string message ) => Console.WriteLine(message);
    }
}
