/*
 * A termbase job that can be executed and flagged as cancelled.
 */
namespace Garletor.TranslationStudio.Editor.Terminology
{
	internal interface ITermBaseJob
	{
		bool Cancelled { get; set; }

		void Execute();
	}
}
