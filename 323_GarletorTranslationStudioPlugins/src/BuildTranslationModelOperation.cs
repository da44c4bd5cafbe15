/*
 * Runs a translation model build on the reversed translation memory held in the operation
 * arguments. Progress raised by that memory during the build is filtered, converted and forwarded
 * to the caller's handler.
 */
using System;

using Garletor.Core.FineGrainedAlignment;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
	internal class BuildTranslationModelOperation : IOperation
	{
		private readonly ReverseTMOperationArgs _args;

		public BuildTranslationModelOperation(ReverseTMOperationArgs args)
		{
			_args = args;
		}

		public event EventHandler<ProgressEventArgs> Progress;

		public string Name => StringResources.BuildTMModel;

		private FileBasedTranslationMemory ReversedTM => _args.ReversedTranslationMemory;

		public void BuildTMModel(EventHandler<ProgressEventArgs> progressHandler)
		{
			RegisterProgressHandler(progressHandler);
			// The handler is attached before the build starts so that progress raised during the
			// build reaches it.
			ReversedTM.BuildModel();
		}

		public void Execute()
		{
			BuildTMModel(Progress);
		}

		private void HandleProgress(TranslationModelProgressEventArgs progressArgs,
			EventHandler<ProgressEventArgs> progressHandler)
		{
			// filter for restraining the number of progress events
			if (progressArgs.ProgressNumber <= 1 || progressArgs.ProgressLimit <= 1)
			{
				return;
			}

			var progress = new ProgressEventArgs(progressArgs.ProgressNumber, progressArgs.ProgressLimit);
			progressHandler(ReversedTM, progress);
			// Copies the handler's cancel request back to the build's own event arguments.
			progressArgs.Cancel = progress.Cancel;
		}

		private void RegisterProgressHandler(EventHandler<ProgressEventArgs> progressHandler)
		{
			// Execute passes the Progress event, which is null without subscribers, and the build
			// then runs without reporting.
			if (progressHandler == null)
			{
				return;
			}

			ReversedTM.TranslationModelProgress +=
				(o, args) => HandleProgress(args, progressHandler);
		}
	}
}
