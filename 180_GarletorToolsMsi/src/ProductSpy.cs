using System;

namespace Garletor.Tools.Msi
{
    /// <summary>
    /// Tells which products of an upgrade code Windows Installer has installed.
    /// </summary>
    public class ProductSpy
    {
        private const int ERROR_SUCCESS = 0;
        private const int ERROR_NO_MORE_ITEMS = 259;

        /// <summary>
        /// True when at least one product of the upgrade code is installed; an installer error throws
        /// <see cref="MSIException"/>.
        /// </summary>
        public bool AnyInstalled(Guid upgradeCode)
        {
            var result = API.EnumRelatedProducts(upgradeCode, 0, out _);
            if (result == ERROR_NO_MORE_ITEMS)
            {
                return false;
            }
            if (result != ERROR_SUCCESS)
            {
                throw new MSIException(result);
            }
            return true;
        }
    }
}
