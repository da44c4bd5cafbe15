using System;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.API;
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs
{
	/// <summary>
	/// A job that works on a translation memory for the memory automation (upgrade, re-index, back-up) or on the
	/// memory an upgrade makes (<see cref="OutputTranslationMemory"/>).
	/// </summary>
	public abstract class AbstractAutomationJobRequest : AbstractJobRequest, IJobDetails
	{
		protected AbstractAutomationJobRequest(string name, bool reportsProgress)
			: base(name, reportsProgress)
		{
		}

		protected AbstractAutomationJobRequest(IOutputTranslationMemory outputTranslationMemory, string name, bool reportsProgress)
			: this(name, reportsProgress)
		{
			OutputTranslationMemory = outputTranslationMemory;
		}

		/// <summary>The memory an upgrade makes, for the jobs that make or fill it; null for the others.</summary>
		public IOutputTranslationMemory OutputTranslationMemory { get; }

		/// <summary>What the job's progress shows as its tooltip: its name unless the job says more.</summary>
		public virtual string JobTooltip => Name;

		public string JobName => Name;

		/// <summary>What the job's details tell once it has run; null where the job has nothing more than its status.</summary>
		public virtual string JobMessage => null;

		/// <summary>How the job that ran this request ended (its own job, not the compound job around it).</summary>
		public JobStatus JobStatus { get; private set; }

		public Exception JobException { get; private set; }

		public override void AfterExecute(IJob job)
		{
			base.AfterExecute(job);
			if (job.Request == this)
			{
				JobStatus = job.Status;
				JobException = job.Exception;
			}
		}
	}
}
