/*
 * Resolves references for parsing consumers, both within the current unit and across the whole
 * document. Both navigables must be set through the Initialize methods before any lookup. GetNote
 * tries the unit first and falls back to the document. GetDataText looks up a data element by its
 * "#d=" reference and flattens that element's content into one string.
 */
using System.Text;
using Localization.Xliff.OM;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// Encapsulates any objects / methods which should be shared between the consumers
	/// used during the parsing process
	/// </summary>
	internal class SelectNavigableContext : ISelectNavigableContext
	{
		private ISelectNavigable _documentSelectNavigable;
		private ISelectNavigable _unitSelectNavigable;

		#region ISelectNavigable implementation

		public void InitializeDocumentSelectNavigable(ISelectNavigable documentSelectNavigable)
		{
			_documentSelectNavigable = documentSelectNavigable;
		}

		public void InitializeUnitSelectNavigable(ISelectNavigable unitSelectNavigable)
		{
			_unitSelectNavigable = unitSelectNavigable;
		}

		public Note GetNote(string reference)
		{
			// A null result from the unit sends the lookup on to the document.
			return Select<Note>(reference) ?? SelectFromDocument(reference);
		}

		public string GetDataText(string reference)
		{
			// For example, the reference "d1" becomes "#d=d1".
			var dataId = string.Format("#d={0}", reference);
			Data data = Select<Data>(dataId);
			return AppendDataText(data);
		}

		#endregion

		#region Private methods

		private string AppendDataText(IResourceStringContentContainer resourceStringContentContainer)
		{
			var text = new StringBuilder();
			foreach(ResourceStringContent resourceStringContent in resourceStringContentContainer.Text)
			{
				text.Append(GetResourceStringContentText(resourceStringContent));
			}
			return text.ToString();
		}

		private string GetResourceStringContentText(ResourceStringContent resourceStringContent)
		{
			var codePoint = resourceStringContent as CodePoint;
			if(codePoint != null)
			{
				// Code points are written as at least four uppercase hex digits, so 0x9 gives
				// "0009". Other content uses ToString.
				return codePoint.Code.ToString("X4");
			}
			return resourceStringContent.ToString();
		}

		private T Select<T>(string reference) where T : XliffElement
		{
			// An element of another type throws InvalidCastException, while a null result stays
			// null.
			return (T)_unitSelectNavigable.Select(reference);
		}

		private Note SelectFromDocument(string reference)
		{
			return (Note)_documentSelectNavigable.Select(reference);
		}

		#endregion
	}
}
