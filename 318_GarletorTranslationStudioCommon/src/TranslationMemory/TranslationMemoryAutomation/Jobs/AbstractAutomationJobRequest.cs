using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs
{
	/// <summary>
	/// A job that works on a translation memory for the memory automation (upgrade, re-index, back-up) or on the
	/// memory an upgrade makes (<see cref="OutputTranslationMemory"/>).
	/// </summary>
	public abstract class AbstractAutomationJobRequest : AbstractJobRequest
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
	}
}
