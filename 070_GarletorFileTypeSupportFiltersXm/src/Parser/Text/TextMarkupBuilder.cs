/*
 * Turns a text node's value into the items added to the paragraph. Entity markers are first
 * converted back into references, then each reference is looked up in the entity context. A known
 * one is spliced into the running text as its resolved characters, so neighbouring text and
 * resolved references form one text item. An unknown one flushes the pending text and becomes a
 * placeholder whose metadata marks it as an entity.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Text
{
	/// <summary>
	/// Makes the content of text as the reader gives it (entity references kept as markers): the
	/// references the entity context knows become their characters, any other becomes a
	/// placeholder that keeps the reference.
	/// </summary>
	public class TextMarkupBuilder
	{
		/// <summary>
		/// Matches hex (&amp;#x41;), decimal (&amp;#65;) and named (&amp;amp;) references; the name
		/// group holds what stands between &amp; and ;, such as #x41 or amp.
		/// </summary>
		private static readonly Regex EntityReference = new Regex(@"&(?<name>#x[0-9a-fA-F]+|#[0-9]+|[^\s&;<>]+);");

		private readonly IGarletorFrameworkService _garletorFrameworkService;
		private readonly IEntityMarkerConversionService _entityMarkerConversionService;
		private readonly EntityContext _entityContext;

		public TextMarkupBuilder(IGarletorFrameworkService garletorFrameworkService,
			IEntityMarkerConversionService entityMarkerConversionService, EntityContext entityContext)
		{
			_garletorFrameworkService = garletorFrameworkService;
			_entityMarkerConversionService = entityMarkerConversionService;
			_entityContext = entityContext;
		}

		public IList<IAbstractMarkupData> Build(string textWithEntityMarkers)
		{
			var items = new List<IAbstractMarkupData>();
			var text = _entityMarkerConversionService.BackwardEntityMarkersConversion(textWithEntityMarkers);
			var pending = new StringBuilder();
			var position = 0;
			foreach (Match reference in EntityReference.Matches(text))
			{
				// Copies the text between the previous reference and this one; for "a&b;c" the
				// match starts at 1 with length 3, so "a" is copied and position becomes 4.
				pending.Append(text, position, reference.Index - position);
				position = reference.Index + reference.Length;
				if (_entityContext.TryResolve(reference.Groups["name"].Value, out var resolved))
				{
					pending.Append(resolved);
					continue;
				}
				// Pending text is flushed before the placeholder is added, so the items keep
				// document order.
				AddText(items, pending);
				var placeholder = _garletorFrameworkService.CreatePlaceholderTag(reference.Value);
				placeholder.Properties.DisplayText = reference.Groups["name"].Value;
				placeholder.Properties.SetMetaData("TagType", TagType.Entity.ToString());
				items.Add(placeholder);
			}
			// The tail after the last reference, or the whole text when there is none.
			pending.Append(text, position, text.Length - position);
			AddText(items, pending);
			return items;
		}

		private void AddText(List<IAbstractMarkupData> items, StringBuilder pending)
		{
			// An empty run adds no item, so two adjacent unresolved references give two
			// placeholders with no text between them.
			if (pending.Length == 0)
			{
				return;
			}
			items.Add(_garletorFrameworkService.CreateText(pending.ToString()));
			pending.Clear();
		}
	}
}
