using System;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Wizard.Framework
{
	/// <summary>
	/// Makes the jobs that a wizard's job page runs from the data the wizard's pages gathered.
	/// </summary>
	public interface IJobRequestFactory<TWizardData>
	{
		/// <summary>
		/// The name of the compound job and its job requests, in the order they run.
		/// </summary>
		ValueTuple<string, IJobRequest[]> CreateJob(TWizardData model);
	}
}
