/*
 * Empty subclass whose full type name locates the string resources.
 */
using Enterprise.Common.Localizing;

namespace Enterprise.Resources.Strings
{
    public class EnterpriseResourcesProviderFactory : ResourceProviderFactory { }
}
