/*
 * Gives names to two numeric status codes, with zero meaning success.
 */
namespace Garletor.Desktop.Platform.Services.Licensing
{
	internal enum NetApiStatus
	{
		Success = 0,
		DCNotFound = 2453
	}
}
