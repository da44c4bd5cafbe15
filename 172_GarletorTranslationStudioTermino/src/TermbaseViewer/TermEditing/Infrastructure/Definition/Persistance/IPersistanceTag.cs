/*
 * Node contract for the persisted data tree. Each tag has a GlobalId, a Value, its
 * IPersistanceRoot and the ISchemaTag it conforms to. Child tags can be added, removed, or
 * inserted or moved relative to a reference tag. Children and ChildrenShallow give two views of
 * the children.
 */
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Schema;
using System.Collections;
using System.IO;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Persistance
{
	public interface IPersistanceTag
	{
		void addChild(IPersistanceTag persistanceTag);

		IList Children
		{
			get;
		}

		IList ChildrenShallow
		{
			get;
		}

		int GlobalId
		{
			get;
		}

		IPersistanceRoot PersistanceRoot
		{
			get;
		}

		bool hasDeleteAttribute();

		ISchemaTag SchemaTag
		{
			get;
		}

		string Value
		{
			get;
			set;
		}

		void insertChild(IPersistanceTag persistanceTag, IPersistanceTag refPersistanceTag);

		void moveChild(IPersistanceTag persistanceTag, IPersistanceTag refPersistanceTag);

		bool read();

		void removeChild(IPersistanceTag persistanceTag);

		void save(TextWriter writer);

		/// <summary>
		/// Write-only: callers can set the read-only state but cannot read it back through this
		/// interface.
		/// </summary>
		bool ReadOnly
		{
			set;
		}
		string DisplayName
		{
			get;
		}
	}
}
