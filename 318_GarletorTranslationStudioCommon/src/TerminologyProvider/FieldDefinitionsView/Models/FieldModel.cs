/*
 * Defines the nodes of a field tree: each has a label, an initial expanded state and a child
 * collection. The header variant starts expanded and copies the given children, or starts with no
 * children when null is passed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.Common.TerminologyProvider.FieldDefinitionsView.Models
{
	public class FieldModel
	{
		public string Label { get; set; }

		public bool StartsExpanded { get; set; }

		public ObservableCollection<FieldModel> Fields { get; internal set; } = new ObservableCollection<FieldModel>();

		public FieldModel()
		{
		}
	}

	public class LabelFieldModel : FieldModel
	{
		public LabelFieldModel(string headerLabel, IEnumerable<FieldModel> children)
		{
			Label = headerLabel;
			StartsExpanded = true;
			// Copying into a new collection means later changes to the source sequence do not
			// reach this node.
			Fields = children == null
						 ? new ObservableCollection<FieldModel>()
						 : new ObservableCollection<FieldModel>(children);
		}
	}
}
