using System;

namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// Reports how far the build of a translation model has come: its stage and, within the stage, the
	/// number done of the limit. A handler that sets <see cref="Cancel"/> stops the build, which then keeps
	/// the model it had.
	/// </summary>
	public class TranslationModelProgressEventArgs : EventArgs
	{
		public TranslationModelProgressEventArgs(TranslationModelProgressStage progressStage, int progressNumber, int progressLimit)
		{
			ProgressStage = progressStage;
			ProgressNumber = progressNumber;
			ProgressLimit = progressLimit;
		}

		public TranslationModelProgressStage ProgressStage { get; }

		public int ProgressNumber { get; }

		public int ProgressLimit { get; }

		public bool Cancel { get; set; }
	}
}
