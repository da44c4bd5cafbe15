// Stand-in for Localization.Xliff.OM.Core.File (XLIFF 2.0 object model): one file of a document, with its groups and
// units.
using System.Collections.Generic;

namespace Localization.Xliff.OM.Core
{
	public class File : XliffElement, IIdentifiable, INoteContainer, ISelectNavigable
	{
		public File()
		{
		}

		public File(string id)
		{
			Id = id;
		}

		public string Id { get; set; }

		/// <summary>
		/// The location of the original file; null when not given.
		/// </summary>
		public string Original { get; set; }

		public Preservation Space { get; set; }

		public bool Translate
		{
			get => TranslateValue.Value;
			set => TranslateValue.Own = value;
		}

		public bool CanResegment
		{
			get => CanResegmentValue.Value;
			set => CanResegmentValue.Own = value;
		}

		public ContentDirectionality SourceDirectionality
		{
			get => SourceDirectionalityValue.Value;
			set => SourceDirectionalityValue.Own = value;
		}

		public ContentDirectionality TargetDirectionality
		{
			get => TargetDirectionalityValue.Value;
			set => TargetDirectionalityValue.Own = value;
		}

		public IList<Note> Notes { get; } = new List<Note>();

		public bool HasNotes => Notes.Count > 0;

		public IList<TranslationContainer> Containers { get; } = new List<TranslationContainer>();

		public object Select(string path)
		{
			return Selector.SelectRelative(this, path);
		}

		internal Inherited<bool> TranslateValue { get; } = new Inherited<bool>(true);

		internal Inherited<bool> CanResegmentValue { get; } = new Inherited<bool>(true);

		internal Inherited<ContentDirectionality> SourceDirectionalityValue { get; } = new Inherited<ContentDirectionality>(ContentDirectionality.Auto);

		internal Inherited<ContentDirectionality> TargetDirectionalityValue { get; } = new Inherited<ContentDirectionality>(ContentDirectionality.Auto);
	}
}
