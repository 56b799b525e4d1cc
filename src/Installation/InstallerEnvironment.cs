/*
 * Bundles the session, logger, progress consumer and resource sets that the actions use behind
 * IInstallerEnvironment.
 */
using System.Globalization;
using System.Resources;
using Enterprise.Common;
using Enterprise.Common.Localizing;

namespace Enterprise.Installation.CustomActions
{
    public interface IInstallerEnvironment
    {
        InstallerSession Session { get; }
        IInstallerSessionLogger Logger { get; }
        IInstallationProgressConsumer Progress { get; }
        ResourceSet Strings { get; }
        ResourceSet Brand { get; }
    }

    public record InstallerEnvironment
        (
            InstallerSession Session,
            IInstallerSessionLogger Logger,
            IInstallationProgressConsumer Progress,
            ResourceProviderFactory StringsFactory,
            ResourceSet Brand
        )
        : IInstallerEnvironment
    {
        /// <summary>
        /// Built anew on every read, for the culture whose LCID is in ProductLanguage; 1033, for
        /// example, gives en-US. int.Parse throws if the property is empty or not a number.
        /// </summary>
        public ResourceSet Strings
            => StringsFactory.CreateResourceProvider(new CultureInfo(int.Parse(Session["ProductLanguage"])));
    }
}
