using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Attribute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader.Attribute;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Formatting
{
	/// <summary>
	/// Consumer for StrikethroughFormattingItem
	/// </summary>
	internal class StrikethroughConsumer
	{
		private readonly FormattingProcessingContext _formattingContext;

		public StrikethroughConsumer(FormattingProcessingContext formattingContext)
		{
			_formattingContext = formattingContext;
		}

		/// <summary>
		/// Sets the strike-through metadata of the last added placeholder to "double" for a w:dstrike entity and to "single" otherwise, unless w:val switches it off.
		/// </summary>
		/// <param name="entity">Strike-through entity.</param>
		public virtual void Consume(Entity entity)
		{
			// Without a formatting placeholder there is nothing to carry the strike-through
			// metadata, so the entity is ignored.
			IPlaceholderTag placeholder = _formattingContext.LastFormattingPlaceholder;
			if (placeholder == null)
			{
				return;
			}
			
			// A missing or empty w:val means strike-through is on; "true"/"false" parse as
			// booleans, and numeric values count as on when non-zero, e.g. "0" off, "1" on.
			bool strike = true;
			var mentionedValue = entity.Attributes.FirstOrDefault(f => f.Name == "w:val");
			// If w:val is neither a boolean nor an integer, strike stays false after the failed
			// bool.TryParse, so the entity is ignored.
			if (!mentionedValue.IsEmpty() && !bool.TryParse(mentionedValue.Value, out strike))
			{
				int val;
				if (int.TryParse(mentionedValue.Value, out val))
				{
					strike = val != 0;
				}
			}
			if (!strike)
			{
				return;
			}

		    // Any entity name other than w:dstrike, including w:strike, is treated as single
		    // strike-through.
		    var strikeType = entity.Name == "w:dstrike" ? "double" : "single";
		    placeholder.Properties.SetMetaData(Strikethrough.Name, strikeType);
		}
	}
}
