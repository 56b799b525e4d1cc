/*
 * Receives progress messages as plain strings during an installation.
 */
namespace Enterprise.Common
{
    public interface IInstallationProgressConsumer
    {
        void ReportProgress( string message );
    }
}
