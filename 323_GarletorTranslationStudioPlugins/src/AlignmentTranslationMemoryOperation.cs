/*
 * Aligns translation units in the reversed file-based translation memory carried by the operation
 * arguments, reporting progress and letting the progress handler cancel the run. Execute passes
 * the Progress event's current subscribers to AlignTranslationMemory. That method builds a
 * Progress<int> whose callback pairs each completed count with the unaligned total. When a handler
 * sets Cancel on the arguments, the token given to AlignTranslationUnits is cancelled. Dispose
 * releases the token source.
 */
using System;

using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
	internal class AlignmentTranslationMemoryOperation : IOperation, IDisposable
	{
		private readonly ReverseTMOperationArgs _args;
		private readonly System.Threading.CancellationTokenSource _cancelToken;

		public AlignmentTranslationMemoryOperation(ReverseTMOperationArgs args)
		{
			_args = args;
			_cancelToken = new System.Threading.CancellationTokenSource();
		}

		public event EventHandler<ProgressEventArgs> Progress;

		public string Name
		{
			get { return StringResources.AddFGASupport; }
		}

		private FileBasedTranslationMemory ReversedTM => _args.ReversedTranslationMemory;
		private int UnalignedTranslationUnitCount => ReversedTM.UnalignedTranslationUnitCount;

		public void AlignTranslationMemory(EventHandler<ProgressEventArgs> progressHandler)
		{
			var progress = CreateProgressHandler(progressHandler);

			ReversedTM.AlignTranslationUnits(false, false, _cancelToken.Token, progress);
		}

		public void Execute()
		{
			AlignTranslationMemory(Progress);
		}

		private System.Progress<int> CreateProgressHandler(EventHandler<ProgressEventArgs> progressHandler)
		{
			// The total is read once, before alignment starts. With 200 unaligned units, a report
			// of 50 done becomes ProgressEventArgs(50, 200).
			var total = UnalignedTranslationUnitCount;

			if (progressHandler != null)
			{
				// the handler will be handling messaging
				return new System.Progress<int>(completed =>
				{
					var args = new ProgressEventArgs(completed, total);

					OnProgress(args, progressHandler);
				});
			}

			// Without a handler, a no-op reporter is still returned, so the alignment call always
			// receives a progress object.
			return new System.Progress<int>(completed =>
			{

			});
		}

		private void HandleCancel(bool wasCanceled)
		{
			if (wasCanceled)
			{
				// A CancellationTokenSource cannot be reset, so once cancelled, any later
				// alignment run on this same instance starts with a cancelled token.
				_cancelToken.Cancel();
			}
		}

		private void OnProgress(ProgressEventArgs args, EventHandler<ProgressEventArgs> progressHandler)
		{
			// the handler will be handling messaging
			progressHandler(ReversedTM, args);

			// Cancel is checked after the handler has run, so a handler cancels by setting
			// args.Cancel before it returns.
			HandleCancel(args.Cancel);
		}

		#region IDisposable Members

		public void Dispose()
		{
			_cancelToken?.Dispose();
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
