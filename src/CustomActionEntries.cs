/*
 * Exposes Windows Installer custom action entry points, each running one action object and handing
 * its ActionResult back to the installer. Every entry delegates to a shared helper that wraps the
 * raw Session, builds a logger, progress consumer and resource providers, and combines them into
 * one environment passed to the action. Nothing is kept between calls, so each action gets freshly
 * built services.
 */
using Microsoft.Deployment.WindowsInstaller;
using System.Globalization;
using Enterprise.Common.Localizing;
using Enterprise.Installation.CustomActions.Actions;
using Enterprise.Resources.Brand.Invariant;
using Enterprise.Resources.Strings;

namespace Enterprise.Installation.CustomActions.Entries1
{
    /// <summary>
    /// The CustomAction attribute and the public static Session-to-ActionResult shape are what the
    /// installer's managed custom action host looks for when binding these methods by name.
    /// </summary>
    public static class CustomActionEntries
    {
        [ CustomAction ]
        public static ActionResult LogProductVersion( Session session )
        {
            return
                ExecuteWithInstallerEnvironment
                (
                    session,
                    environment =>
                        new LogProductVersionAction(environment)
                            .Run()
                );
        }

        [ CustomAction ]
        public static ActionResult DeleteDir ( Session session )
        {
            return
                ExecuteWithInstallerEnvironment
                (
                    session,
                    environment =>
                        new DeleteDirAction(environment)
                            .Run()
                );
        }

        [ CustomAction ]
        public static ActionResult IsAdminConsoleStarted( Session session )
        {
            return
                ExecuteWithInstallerEnvironment
                (
                    session,
                    environment =>
                        new IsAdminConsoleStartedAction(environment)
                            .Run()
                );
        }

        /// <summary>
        /// The action is generic over the environment type and is closed here over the same
        /// interface the helper supplies.
        /// </summary>
        [ CustomAction ]
        public static ActionResult ProcessWatchdogAccountSettings( Session session )
        {
            return
                ExecuteWithInstallerEnvironment
                (
                    session,
                    environment =>
                        new ProcessWatchdogAccountSettingsAction<IInstallerEnvironment>(environment)
                            .Run()
                );
        }

        [ CustomAction ]
        public static ActionResult SelectServiceAccount( Session session )
        {
            return ExecuteWithInstallerEnvironment
                (
                    session,
                    environment =>
                        new SelectServiceAccountAction(environment)
                            .Run()
                );
        }

        [ CustomAction ]
        public static ActionResult SelectSqlAccountUser( Session session )
        {
            return
                ExecuteWithInstallerEnvironment
                (
                    session,
                    environment =>
                        new SelectSqlAccountUserAction(environment)
                            .Run()
                );
        }

        /// <summary>
        /// Every entry point passes a delegate here instead of building services itself, so the
        /// setup order stays in one place.
        /// </summary>
        private static ActionResult ExecuteWithInstallerEnvironment
            (
                Session session,
                System.Func<IInstallerEnvironment, ActionResult> action
            )
        {
            var installerSession = new InstallerSession(session);

            // The manager holds the wrapped session, not the raw one, and is only handed to the
            // progress consumer below.
            var sessionManager
                = new SessionManager
                {
                    Session = installerSession
                };

            // The using block disposes the factory when the method returns, whether normally or by
            // an exception, so services it created are only used within the action call.
            using (var installerFactory = new InstallerServicesFactory())
            {
                IInstallerSessionLogger sessionLogger
                    = installerFactory.CreateLogger(session);

                // The consumer receives both the raw session and the manager, so it can reach the
                // session either directly or through the wrapper.
                Common.IInstallationProgressConsumer consumer
                    = installerFactory.CreateInstallationProgressConsumer<CommonActionProperties>
                        (
                            session,
                            sessionManager
                        );

                // Two resource sources are supplied: a factory for localized lookups and a
                // provider already fixed to the invariant culture.
                var environment
                    = new InstallerEnvironment
                    (
                        installerSession,
                        sessionLogger,
                        consumer,

                        new EnterpriseResourcesProviderFactory(),

                        new EnterpriseInvariantResourceProviderFactory()
                            .
                                CreateResourceProvider(CultureInfo.InvariantCulture)
                    );

                // The call sits inside the using scope so disposal waits until the action
                // finishes, and any exception from the action passes through uncaught.
                return action.Invoke(environment);
            }
        }
    }
}
