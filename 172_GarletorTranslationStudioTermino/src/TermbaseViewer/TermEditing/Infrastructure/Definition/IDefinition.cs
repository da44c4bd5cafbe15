/*
 * Root of a definition tree: gives its top level, looks levels up by id, writes to a TextWriter
 * and applies history info.
 */
using System.IO;


namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition
{
	public interface IDefinition
	{
		IDefinitionLevel RootLevel
		{
			get;
			set;
		}

		IDefinitionLevel getDefinitionLevelById(int id);

		void save(TextWriter writer);

		void updateHistoryInfo(HistoryInfo info);
	}
}
