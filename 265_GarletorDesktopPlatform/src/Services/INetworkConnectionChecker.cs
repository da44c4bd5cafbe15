/*
 * Reports whether an internet connection is available.
 */
namespace Garletor.Desktop.Platform.Services
{
	public interface INetworkConnectionChecker
	{
		bool HasInternetConnection();
	}
}
