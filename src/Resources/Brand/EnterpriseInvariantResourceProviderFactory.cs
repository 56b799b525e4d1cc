/*
 * Empty subclass whose full type name locates the brand resources.
 */
using Enterprise.Common.Localizing;

namespace Enterprise.Resources.Brand.Invariant
{
    public class EnterpriseInvariantResourceProviderFactory : ResourceProviderFactory { }
}
