using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory.EditScripts
{
	/// <summary>
	/// A list of edit actions applied in turn to translation units.
	/// </summary>
	[DataContract]
	public class EditScript
	{
		public EditScript()
		{
			Actions = new List<EditAction>();
			Continuation = Continuation.Continue;
		}

		[DataMember]
		public List<EditAction> Actions { get; set; }

		[DataMember]
		public Continuation Continuation { get; set; }

		[DataMember]
		public FilterExpression Filter { get; set; }

		public void Add(EditAction action)
		{
			Actions.Add(action);
		}

		/// <summary>
		/// Applies the actions to the unit, when it meets the script's filter; with
		/// <see cref="EditScripts.Continuation.StopOnFirstMatch"/> it stops after the first action
		/// that changed it. Returns whether the unit changed.
		/// </summary>
		public bool Apply(TranslationUnit tu)
		{
			if (Filter != null && !Filter.Evaluate(tu))
				return false;
			bool changed = false;
			foreach (EditAction action in Actions)
			{
				if (action.Apply(tu))
				{
					changed = true;
					if (Continuation == Continuation.StopOnFirstMatch)
						break;
				}
			}
			return changed;
		}

		public void Validate(FieldDefinitions fields)
		{
			foreach (EditAction action in Actions)
				action.Validate(fields);
		}
	}
}
