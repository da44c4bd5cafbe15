/*
 * Checks for licence failure given the domain-execution permission; ResetLicenseCheck resets the
 * check.
 */
namespace Garletor.Desktop.Platform.Services.Licensing
{
    public interface IDomainExecutionChecker
    {
        bool HasLicenceCheckFailed(bool domainExecutionAllowed);
        void ResetLicenseCheck();
    }
}
