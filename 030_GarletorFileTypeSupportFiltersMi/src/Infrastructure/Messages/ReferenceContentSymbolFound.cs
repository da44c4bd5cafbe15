using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages
{
	/// <summary>
	/// Carries the symbol placeholder found in the content of a reference (the custom mark of a
	/// footnote or endnote), written inside the reference's own run.
	/// </summary>
	internal class ReferenceContentSymbolFound : IMessage
	{
		public ReferenceContentSymbolFound(IPlaceholderTag symbolPlaceholder)
		{
			SymbolPlaceholder = symbolPlaceholder;
		}

		public IPlaceholderTag SymbolPlaceholder { get; private set; }
	}
}
