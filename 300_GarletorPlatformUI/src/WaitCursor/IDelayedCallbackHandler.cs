/*
 * Internal contract of two calls, Start and Finish, which take no arguments.
 */
namespace Garletor.Platform.UI.WaitCursor
{
	internal interface IDelayedCallbackHandler
	{
		void Start();

		void Finish();
	}
}
