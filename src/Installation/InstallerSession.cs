/*
 * Wraps a Windows Installer session so that property reads, writes and log messages go through one
 * object, which SessionManager can hold for later use.
 */
using Microsoft.Deployment.WindowsInstaller;

namespace Enterprise.Installation.CustomActions
{
    public interface IInstallerSessionLogger
    {
        void Log( string message );
    }

    public class InstallerSession( Session session ) : IInstallerSessionLogger
    {
        public string this[ string name ]
        {
            get => session[name];
            set => session[name] = value;
        }

        public void Log( string message ) => session.Log(message);
    }

    public class SessionManager
    {
        public InstallerSession Session { get; set; }
    }
}
