/*
 * Job made of child jobs, with status events that name the child concerned.
 */
namespace Garletor.Desktop.Platform.Services
{
	public interface ICompoundJob : IJob
	{
		event CompoundJobEventHandler StatusChanged;

		IJob[] Jobs { get; }

		bool ContinueOnError { get; }
	}
}
