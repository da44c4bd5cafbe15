using System;
using System.Collections;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.xmledit
{
    /// <summary>
    /// IEditController<br/>
    ///
    ///
    ///
    /// Version: 1.0<br/>
    /// </summary>
    public interface IEditController
    {
        /// <summary>
        /// gets and sets the exception arguments
        ///
        ///
        /// </summary>
        string ExceptionArguments { set; get; }

        /// <summary>
        /// Called when the edit panel is opened
        ///
        /// </summary>
        void activateInputControl(PersistanceLevel level, string value);

		/// <summary>
		/// addPersistanceLevel(int index)<br/>
		///
		///
		///
		/// @param index a int.
		/// @return PersistanceLevel.
		/// </summary>
		PersistanceLevel addPersistanceLevel(int index);

		/// <summary>
		/// getAvailableChildren()<br/>
		///
		///
		///
		/// @param level persistance level.
		/// @return a IList.
		/// </summary>
		IList getAvailableChildren(PersistanceLevel level);

		/// <summary>
		/// gets the Definition
		///
		///
		///
		/// @return a Definition.
		/// </summary>
		Definition Definition { get; }

		/// <summary>
		/// gets the Html
		///
		///
		///
		/// @return a string.
		/// </summary>
		string Html { get; }

		/// <summary>
		/// getValue(PersistanceLevel level).
		///
		///
		///
		/// @param level the PersistanceLevel which should be retrieved.
		/// @return a string.
		/// </summary>
		string getValue(PersistanceLevel level);

		/// <summary>
		/// isEditable(PersistanceLevel level)<br/>
		///
		/// @param level a PersistanceLevel.
		/// @return a bool.
		/// </summary>
		bool isEditable(PersistanceLevel level);

		/// <summary>
		/// moveDown(PersistanceLevel level).
		///
		///
		/// @param level the PersistanceLevel which should be retrieved.
		/// </summary>
		void moveDown(PersistanceLevel level);

		/// <summary>
		/// moveUp(PersistanceLevel level).
		///
		///
		/// @param level the PersistanceLevel which should be retrieved.
		/// </summary>
		void moveUp(PersistanceLevel level);

		/// <summary>
		/// removeLevel(PersistanceLevel level).
		///
		///
		/// @param level the PersistanceLevel which should be removed.
		/// </summary>
		void removeLevel(PersistanceLevel level);

		/// <summary>
		/// save()<br/>
		///
		///
		///
		/// @return a bool.
		/// </summary>
		bool save();

		/// <summary>
		/// setValue(PersistanceLevel level, string newValue).
		///
		///
		/// @param level the PersistanceLevel which should be updated.
		/// @param newValue the new value.
		/// @return a bool.
		/// </summary>
		bool setValue(PersistanceLevel level, string newValue);
	}
}
