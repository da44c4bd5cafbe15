// Stand-in for Localization.Xliff.OM.Core.TranslationContainer (XLIFF 2.0 object model): what groups and units have in
// common.
using System.Collections.Generic;

namespace Localization.Xliff.OM.Core
{
	public abstract class TranslationContainer : XliffElement, IIdentifiable, INoteContainer, ISelectNavigable
	{
		protected TranslationContainer()
		{
		}

		protected TranslationContainer(string id)
		{
			Id = id;
		}

		public string Id { get; set; }

		public string Name { get; set; }

		public string Type { get; set; }

		/// <summary>
		/// The element's own xml:space; Default when it gives none.
		/// </summary>
		public Preservation Space { get; set; }

		/// <summary>
		/// When not set on the element, that of its parent (yes at the top).
		/// </summary>
		public bool Translate
		{
			get => TranslateValue.Value;
			set => TranslateValue.Own = value;
		}

		/// <summary>
		/// When not set on the element, that of its parent (yes at the top).
		/// </summary>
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

		public abstract object Select(string path);

		internal Inherited<bool> TranslateValue { get; } = new Inherited<bool>(true);

		internal Inherited<bool> CanResegmentValue { get; } = new Inherited<bool>(true);

		internal Inherited<ContentDirectionality> SourceDirectionalityValue { get; } = new Inherited<ContentDirectionality>(ContentDirectionality.Auto);

		internal Inherited<ContentDirectionality> TargetDirectionalityValue { get; } = new Inherited<ContentDirectionality>(ContentDirectionality.Auto);
	}
}
