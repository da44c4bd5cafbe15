/*
 * Schema node for one kind of persisted element: its Id, Name, DefaultValue, child schema tags and
 * flags such as Mandatory, Multiple, ReadOnly, Editable and KeepHistory. It also works as a
 * factory, creating tags under a given root and the level wrapping a given tag.
 */
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Persistance;
using System.Collections;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Schema
{
	public interface ISchemaTag
	{
		IPersistanceLevel createPersistanceLevel(IPersistanceTag persistanceTag);

		IPersistanceTag createPersistanceTag(IPersistanceRoot persistanceRoot);

		IList Children
		{
			get;
		}

		string DefaultValue
		{
			get;
		}

		int Id
		{
			get;
		}

		string Name
		{
			get;
		}

		bool Mandatory
		{
			get;
		}

		bool Multiple
		{
			get;
		}

		bool appearOnce();

		bool ReadOnly
		{
			get;
		}

		bool Editable
		{
			get;
		}

		bool KeepHistory
		{
			get;
		}

	}
}
