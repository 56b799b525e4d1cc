/*
 * Installer custom actions, each built around an IInstallerEnvironment and run through Run, which
 * reads session properties, writes results or progress back, and returns Success on every path
 * shown. The three account actions share AccountAction, which copies a prefix's _USER property
 * into its _ACCOUNT property or uses a fallback. The watchdog and SQL variants take
 * SERVICE_ACCOUNT as that fallback when they are constructed, so the service account action must
 * run first for the fallback to hold a value.
 */
using System.Diagnostics;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;

namespace Enterprise.Installation.CustomActions.Actions
{
    public class LogProductVersionAction( IInstallerEnvironment environment )
    {
        public ActionResult Run()
        {
            environment.Logger.Log(environment.Brand.GetString("ProductName") + " " + environment.Session["ProductVersion"]);
            return ActionResult.Success;
        }
    }

    public class DeleteDirAction( IInstallerEnvironment environment )
    {
        public ActionResult Run()
        {
            // CustomActionData carries the folder path; Directory.Exists gives false for an empty
            // or missing path, so nothing is reported or deleted then.
            var folder = environment.Session["CustomActionData"];
            if (Directory.Exists(folder))
            {
                environment.Progress.ReportProgress(folder);
                Directory.Delete(folder, true);
            }
            return ActionResult.Success;
        }
    }

    public class IsAdminConsoleStartedAction( IInstallerEnvironment environment )
    {
        public ActionResult Run()
        {
            // Processes are matched by the brand resource's process name; one or more matches
            // counts as started.
            var started = Process.GetProcessesByName(environment.Brand.GetString("AdminConsoleProcess")).Length > 0;
            // The empty string clears the message when no such process runs.
            environment.Session["ADMINCONSOLESTARTED"] = started ? environment.Strings.GetString("AdminConsoleStarted") : "";
            return ActionResult.Success;
        }
    }

    /// <summary>
    /// Sets PREFIX_ACCOUNT to PREFIX_USER, or to the fallback where no user is given.
    /// </summary>
    public class AccountAction( InstallerSession session, string prefix, string fallback )
    {
        public ActionResult Run()
        {
            var user = session[prefix + "_USER"];
            // For example, an empty SERVICE_USER gives SERVICE_ACCOUNT = LocalSystem, while
            // corp\svc is copied as it is.
            session[prefix + "_ACCOUNT"] = user == "" ? fallback : user;
            return ActionResult.Success;
        }
    }

    public class SelectServiceAccountAction( IInstallerEnvironment environment )
        : AccountAction(environment.Session, "SERVICE", "LocalSystem");

    public class ProcessWatchdogAccountSettingsAction<TEnvironment>( TEnvironment environment )
        : AccountAction(environment.Session, "WATCHDOG", environment.Session["SERVICE_ACCOUNT"])
        where TEnvironment : IInstallerEnvironment;

    public class SelectSqlAccountUserAction( IInstallerEnvironment environment )
        : AccountAction(environment.Session, "SQL", environment.Session["SERVICE_ACCOUNT"]);
}
