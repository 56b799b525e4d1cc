/*
 * Loads each concrete subclass's resources by its full type name and assembly, falling back
 * through parent cultures.
 */
using System.Globalization;
using System.Resources;

namespace Enterprise.Common.Localizing
{
    public abstract class ResourceProviderFactory
    {
        public ResourceSet CreateResourceProvider( CultureInfo culture )
        {
            return new ResourceManager(GetType()).GetResourceSet(culture, true, true);
        }
    }
}
