/*
 * Internal reader that produces an UpdateInfo from a single parameterless Read call.
 */
namespace Garletor.Desktop.Platform.Implementation.Services.Updater
{
	internal interface IUpdateInfoReader
	{
		UpdateInfo Read();
	}
}
