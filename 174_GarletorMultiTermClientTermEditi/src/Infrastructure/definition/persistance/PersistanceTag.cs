using System;
using System.Collections;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance
{
    /// <summary>
    /// PersistanceTag<br/>
    ///
    ///
    ///
    /// Version: 1.0<br/>
    /// </summary>
    public interface PersistanceTag
	{
		/// <summary>
		/// addChild(PersistanceTag persistanceTag)
		///
		///
		///
		/// @param persistanceTag the Persistance to add as child.
		/// </summary>
		void addChild(PersistanceTag persistanceTag);

		/// <summary>
		/// gets the Children.
		///
		///
		///
		/// </summary>
		IList Children { get; }

		/// <summary>
		/// gets the Children shallow representation.
		///
		///
		///
		/// </summary>
		IList ChildrenShallow { get; }

		/// <summary>
		/// gets the GlobalId
		///
		///
		///
		/// @return a int.
		/// </summary>
		int GlobalId { get; }

		/// <summary>
		/// gets the PersistanceRoot
		///
		///
		///
		/// @return a PersistanceRoot.
		/// </summary>
		PersistanceRoot PersistanceRoot { get; }

		/// <summary>
		/// determines weather this Persistance has a delete attribute<br/>
		///
		/// @return a bool.
		/// </summary>
		bool hasDeleteAttribute();

		/// <summary>
		/// SchemaTag<br/>
		///
		///
		///
		/// @return a SchemaTag.
		/// </summary>
		SchemaTag SchemaTag { get; }

		/// <summary>
		/// Value<br/>
		///
		///
		///
		/// @return a string value.
		/// </summary>
		string Value { get; set; }

		/// <summary>
		/// Inserts a child before the reference child.<br/>
		///
		///
		///
		/// @param persistanceTag to be inserted.
		/// @param refPersistanceTag reference Persistance before which the persistanceTag is inserted.
		/// </summary>
		void insertChild(PersistanceTag persistanceTag, PersistanceTag refPersistanceTag);

		/// <summary>
		/// Moves a child before the reference child.<br/>
		///
		///
		///
		/// @param persistanceTag to be moved.
		/// @param refPersistanceTag reference Persistance before which the persistanceTag is inserted.
		/// </summary>
		void moveChild(PersistanceTag persistanceTag, PersistanceTag refPersistanceTag);

		/// <summary>
		/// read()<br/>
		///
		/// @return a bool.
		/// </summary>
		bool read();

		/// <summary>
		/// remove(PersistanceTag persistanceTag)<br/>
		///
		///
		///
		/// @param persistanceTag the Persistance to remove.
		/// </summary>
		void removeChild(PersistanceTag persistanceTag);

		/// <summary>
		/// save(TextWriter writer)<br/>
		///
		/// @param writer to write to.
		/// </summary>
		void save(System.IO.TextWriter writer);

		/// <summary>
		/// setReadOnly sets the readonly flag for the associated schematag<br/>
		///
		///
		///
		/// @param readonly to be set.
		/// </summary>
		bool ReadOnly { set; }

		/// <summary>
		/// DisplayName for this persistancetag, used by LayoutParser<br/>
		///
		///
		///
		/// @return a string.
		/// </summary>
		string DisplayName { get; }
    }
}
