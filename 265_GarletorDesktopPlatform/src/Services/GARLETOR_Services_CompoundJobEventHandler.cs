/*
 * Event handler for compound jobs that receives the compound job and the child job concerned.
 */
namespace Garletor.Desktop.Platform.Services
{
	public delegate void CompoundJobEventHandler(ICompoundJob job, IJob childJob);
}
