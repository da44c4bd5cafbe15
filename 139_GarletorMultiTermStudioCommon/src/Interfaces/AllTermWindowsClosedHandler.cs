/*
 * Declares a delegate type for callbacks that take no arguments and return nothing.
 */
namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	public delegate void AllTermWindowsClosedHandler();
}
