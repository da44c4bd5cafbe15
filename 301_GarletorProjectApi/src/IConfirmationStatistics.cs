/*
 * Contract exposing counts per confirmation level and in total, plus a status and an update flag.
 */
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
    public interface IConfirmationStatistics
    {
        ICountData this[ConfirmationLevel confirmationLevel] { get; }
        ICountData Total { get; }
        ValueStatus Status { get; }

        bool CanUpdate { get; }
    }
}
