using System;
using System.Xml.Schema;
using System.Collections;

using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema
{
    /// <summary>
    /// SchemaTag<br/>
    ///
    ///
    ///
    /// Version: 1.0<br/>
    /// </summary>
    public interface SchemaTag
    {
		/// <summary>
		/// createPersistanceLevel(PersistanceTag persistanceTag)<br/>
		///
		///
		///
		/// @param persistanceTag a PersistanceTag.
		/// @return PersistanceLevel.
		/// </summary>
		PersistanceLevel createPersistanceLevel(PersistanceTag persistanceTag);

		/// <summary>
		/// createPersistanceTag(PersistanceRoot persistanceRoot)<br/>
		///
		///
		///
		/// @param persistanceRoot a PersistanceRoot.
		/// @return PersistanceTag.
		/// </summary>
		PersistanceTag createPersistanceTag(PersistanceRoot persistanceRoot);

		/// <summary>
		/// gets the root of all children.
		///
		///
		///
		/// @return IList collection of SchemaTags
		/// </summary>
		IList Children { get; }

		/// <summary>
		/// gets the default value for this schematag.
		///
		///
		///
		/// @return a string.
		/// </summary>
		string DefaultValue { get; }

		/// <summary>
		/// gets the value of the unique ID.
		///
		///
		///
		/// @return a int.
		/// </summary>
		int Id { get; }

		/// <summary>
		/// gets the value of the name of the element.
		///
		///
		///
		/// @return a string.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// gets the value of the mandatory id.
		///
		///
		///
		/// @return a bool.
		/// </summary>
		bool Mandatory { get; }

		/// <summary>
		/// gets the value of the multiple<br/>
		/// this is the plural form for the element<br/>
		///
		/// @return a bool.
		/// </summary>
		bool Multiple { get; }

		/// <summary>
		/// appearOnce()<br/>
		/// determines if this schematag appears once,<br/>
		/// neither multiple nor mandatory and not the root<br/>
		///
		/// @return a bool.
		/// </summary>
		bool appearOnce();

		/// <summary>
		/// gets the value of the read only.
		///
		///
		///
		/// @return a bool.
		/// </summary>
		bool ReadOnly { get; }

		/// <summary>
		/// whether the values of this node can be edited
		///
		///
		///
		/// @return a bool.
		/// </summary>
		bool Editable { get; }

		/// <summary>
		/// whether this node should keep its history
		///
		///
		///
		/// @return a bool.
		/// </summary>
		bool KeepHistory { get; }
    }
}
