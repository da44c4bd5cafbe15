/*
 * Declares AsyncWorkerStart, a delegate that takes no arguments and returns nothing.
 */
namespace Garletor.Desktop.Common
{
	public delegate void AsyncWorkerStart();
}
