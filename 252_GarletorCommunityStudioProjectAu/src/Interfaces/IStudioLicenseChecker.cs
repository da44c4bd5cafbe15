/*
 * Contract with two yes-or-no checks: whether the license is valid and whether the edition is
 * freelance.
 */
namespace Garletor.Community.Studio.Project.Automation.Service.Interfaces
{
    public interface IStudioLicenseChecker
    {
		bool IsLicenseValid();
		bool IsFreelanceEdition();
	}
}
