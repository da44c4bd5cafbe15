using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Interfaces
{
    /// <summary>
    /// This interface defines the functionality for managing licensing.
    /// </summary>
    public interface IRestClientLicensing
    {
        /// <summary>
        /// Release the calculated CAL held by this session.
        /// </summary>
        void ReleaseCal();

        /// <summary>
        /// Gets the current licensing restrictions.
        /// </summary>
        /// <returns>The current licensing restrictions.</returns>
        ResponseLicensingRestrictions GetLicensingRestrictions();
    }
}
