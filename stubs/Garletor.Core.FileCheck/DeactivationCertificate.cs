// Stand-in for the FileCheck engine's deactivation certificate, the code a user returns after deactivating offline.
namespace Garletor.Core.FileCheck
{
	public class DeactivationCertificate
	{
		internal DeactivationCertificate(string code)
		{
			Code = code;
		}

		public string Code { get; }
	}
}
