/*
 * xUnit tests that call the custom action entry points with a fresh stub session. They check the
 * results through the properties the actions set and through captured console text, which is where
 * the stub writes log lines and property changes.
 */
using System;
using System.Diagnostics;
using System.IO;
using Enterprise.Installation.CustomActions.Entries1;
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace Enterprise.Installation.CustomActions.Tests
{
    public class CustomActionEntriesTests
    {
        private readonly StringWriter log = new();
        private readonly Session session = new();

        /// <summary>
        /// xUnit creates a new instance for each test, so each test captures into its own writer.
        /// </summary>
        public CustomActionEntriesTests() => Console.SetOut(log);

        [ Fact ]
        public void LogProductVersion()
        {
            session["ProductVersion"] = "5.2.1";
            CustomActionEntries.LogProductVersion(session);
            // Passes only if the brand's ProductName resource is Enterprise, since the logged line
            // is the name, a space and the version.
            Assert.Contains("Enterprise 5.2.1", log.ToString());
        }

        [ Fact ]
        public void DeleteDir()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(folder + "/file", "");
            session["CustomActionData"] = folder;
            CustomActionEntries.DeleteDir(session);
            Assert.False(Directory.Exists(folder));
            // The progress report shows up as the stub's property-change line for PROGRESSTEXT.
            Assert.Contains("PROGRESSTEXT = " + folder, log.ToString());
            // A second run finds no folder and still succeeds.
            Assert.Equal(ActionResult.Success, CustomActionEntries.DeleteDir(session));
        }

        [ Fact ]
        public void IsAdminConsoleStarted()
        {
            var program = Directory.CreateTempSubdirectory().FullName + "/AdminConsole";
            // A copy of sleep named AdminConsole gives a running process with that name; this
            // needs a Unix /bin/sleep and a brand process name of AdminConsole.
            File.Copy("/bin/sleep", program);
            using var console = Process.Start(program, "30");
            // The Strings resources are chosen by ProductLanguage, and 1033 selects English; an
            // empty value would make int.Parse throw.
            session["ProductLanguage"] = "1033";
            CustomActionEntries.IsAdminConsoleStarted(session);
            console.Kill();
            Assert.StartsWith("Close the admin console", session["ADMINCONSOLESTARTED"]);
        }

        [ Fact ]
        public void Accounts()
        {
            // SERVICE_USER is unset, so SERVICE_ACCOUNT becomes LocalSystem, which the watchdog
            // action then takes as its fallback.
            CustomActionEntries.SelectServiceAccount(session);
            CustomActionEntries.ProcessWatchdogAccountSettings(session);
            Assert.Equal("LocalSystem", session["WATCHDOG_ACCOUNT"]);
            session["SQL_USER"] = "corp\\sql";
            CustomActionEntries.SelectSqlAccountUser(session);
            Assert.Equal("corp\\sql", session["SQL_ACCOUNT"]);
        }
    }
}
