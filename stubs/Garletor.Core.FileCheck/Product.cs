// Stand-in for the FileCheck engine's product: licenses, activation, deactivation, borrowing and machine identity. No
// engine or service is installed, so it reports no versions or identities, finds no license and refuses every request.
namespace Garletor.Core.FileCheck
{
	public class Product
	{
		internal const string NoEngineMessage = "The FileCheck licensing service is not installed.";
		private const string NoLicenseMessage = "No license was found for this product.";

		public Product(ProductInfo productInfo)
		{
			ProductInfo = productInfo;
		}

		public ProductInfo ProductInfo { get; }

		public bool UsesLicenseCertificate => false;

		/// <summary>
		/// 0: no engine library is installed.
		/// </summary>
		public int ReturnDLLVersion()
		{
			return 0;
		}

		/// <summary>
		/// 0: no engine service is running.
		/// </summary>
		public int ReturnServiceVersion()
		{
			return 0;
		}

		public string GetComputerID()
		{
			return string.Empty;
		}

		public string GetInstallationID()
		{
			return string.Empty;
		}

		public string DisplayBorrowingRequestNumber()
		{
			return string.Empty;
		}

		/// <summary>
		/// The license of the product, from the license server when one is named.
		/// </summary>
		public License GetLicense(string licenseServer)
		{
			throw new FileCheckException(NoLicenseMessage, FileCheckCode.NoLicense);
		}

		public void Activate(string activationCode)
		{
			throw new FileCheckException(NoEngineMessage, FileCheckCode.NoEngine);
		}

		public DeactivationCertificate Deactivate(string activationCode)
		{
			throw new FileCheckException(NoEngineMessage, FileCheckCode.NoEngine);
		}

		public void BorrowLicenseSeat(string approvalCode)
		{
			throw new FileCheckException(NoEngineMessage, FileCheckCode.NoEngine);
		}
	}
}
