/*
 * Delegate for IOtherToMtiX.ActionProgress, which reports progress as an integer percentage.
 */
namespace Garletor.MultiTerm.Convert.Plugins {

	public delegate void ActionProgressHandler(int percentage);

}
