using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.Common.Licensing.NetworkLicenseServer.UI;

namespace Garletor.Common.Licensing.NetworkLicenseServer.BusinessLogic
{
    public interface IDataService
    {
        /// <summary>
        /// Loads the activated licenses from the features repository
        /// </summary>
        /// <returns>List of the activated licenses</returns>
        List<LicenseItem> LoadActivatedLicenses();
        /// <summary>
        /// Accepts a list of activation ids to deactivate and removes them from the license storage.
        /// </summary>
        /// <param name="activationIds">A list of activation ids to remove from license storage</param>
        /// <returns>A list of the licenses left after deactivation</returns>
        Task<List<LicenseItem>> DeactivateLicensesAsync(List<string> activationIds);
        /// <summary>
        /// Adds a new license to the license storage
        /// </summary>
        /// <param name="activationcode">Product Key - Online activation code</param>
        /// <param name="qty">Requested license quantity</param>
        /// <returns>A list of the licenses after the activation</returns>
        Task<List<LicenseItem>> ActivateLicenseAsync(string activationcode, int qty);
    }
}
