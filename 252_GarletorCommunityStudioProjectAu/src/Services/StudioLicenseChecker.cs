/*
 * Treats a license as valid only when the product is licensed and its edition is not one of five
 * excluded editions. The freelance check also requires a valid license and then accepts the
 * Freelance and Students editions.
 */
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.TranslationStudioAutomation.Licensing;

namespace Garletor.Community.Studio.Project.Automation.Service.Services
{
	public class StudioLicenseChecker : IStudioLicenseChecker
	{
		public bool IsFreelanceEdition()
		{
			if (!IsLicenseValid())
			{
				return false;
			}

			// Both editions count as freelance here, and the validity check above has already
			// removed every excluded edition.
			return LicenseChecker.CurrentEdition == StudioEdition.Freelance ||
				   LicenseChecker.CurrentEdition == StudioEdition.Students;
		}

		public bool IsLicenseValid()
		{
			if (!LicenseChecker.IsLicensed)
			{
				return false;
			}

			if (LicenseChecker.CurrentEdition == StudioEdition.GlobalView)
			{
				return false;
			}

			if (LicenseChecker.CurrentEdition == StudioEdition.Node)
			{
				return false;
			}

			if (LicenseChecker.CurrentEdition == StudioEdition.AuthorTranslate)
			{
				return false;
			}

			if (LicenseChecker.CurrentEdition == StudioEdition.ProReadOnly)
			{
				return false;
			}

			if (LicenseChecker.CurrentEdition == StudioEdition.DrarovexTranslator)
			{
				return false;
			}

			return true;
		}
	}
}
