// Stand-in for Localization.Xliff.OM.Core.CodeBase (XLIFF 2.0 object model): what the inline codes (ph, pc, sc, ec)
// have in common.
using System.Collections.Generic;
using Localization.Xliff.OM.Modules.FormatStyle;
using Localization.Xliff.OM.Modules.SizeRestriction;

namespace Localization.Xliff.OM.Core
{
	public abstract class CodeBase : ResourceStringContent, IIdentifiable, IFormatStyleAttributes, ISizeRestrictionAttributes
	{
		protected CodeBase()
		{
		}

		protected CodeBase(string id)
		{
			Id = id;
		}

		public string Id { get; set; }

		public bool CanCopy { get; set; } = true;

		public bool CanDelete { get; set; } = true;

		public CanReorderValue CanReorder { get; set; } = CanReorderValue.Yes;

		public string CopyOf { get; set; }

		public CodeType? Type { get; set; }

		public string SubType { get; set; }

		public FormatStyleValue? FormatStyle { get; set; }

		public IDictionary<string, string> SubFormatStyle { get; } = new Dictionary<string, string>();

		public string EquivalentStorage { get; set; }

		public string SizeInfo { get; set; }

		public string SizeInfoReference { get; set; }

		public string SizeRestriction { get; set; }

		public string StorageRestriction { get; set; }

		public virtual bool SupportsEquivalentStorage => true;

		public virtual bool SupportsSizeInfo => true;

		public virtual bool SupportsSizeInfoReference => true;

		public virtual bool SupportsSizeRestriction => true;

		public virtual bool SupportsStorageRestriction => true;
	}
}
