/*
 * Creates the session wrapper and a progress consumer that shows progress by setting PROGRESSTEXT;
 * disposing clears that text by reporting an empty message.
 */
using System;
using Enterprise.Common;
using Microsoft.Deployment.WindowsInstaller;

namespace Enterprise.Installation.CustomActions
{
    public class CommonActionProperties : IInstallationProgressConsumer
    {
        public InstallerSession Session { get; set; }

        public void ReportProgress( string message ) => Session["PROGRESSTEXT"] = message;
    }

    public sealed class InstallerServicesFactory : IDisposable
    {
        private CommonActionProperties consumer;

        public InstallerSession CreateLogger( Session session ) => new(session);

        public TProperties CreateInstallationProgressConsumer<TProperties>( Session session, SessionManager sessionManager )
            where TProperties : CommonActionProperties, new()
        {
            // The consumer writes through the SessionManager's current session, so that session
            // must be set before progress is reported.
            var properties = new TProperties { Session = sessionManager.Session };
            // Kept so that Dispose clears the text of the most recently created consumer; a later
            // call replaces it.
            consumer = properties;
            return properties;
        }

        public void Dispose()
        {
            // Nothing happens if no consumer was ever created.
            consumer?.ReportProgress("");
        }
    }
}
