using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls
{
	internal class DataBindingRoute
	{
		private readonly ContentControlParserContext _contentControlParserContext;

		public DataBindingRoute(ContentControlParserContext contentControlParserContext)
		{
			_contentControlParserContext = contentControlParserContext;
		}

		/// <summary>
		/// Records the data binding of the current content control; each "w:dataBinding" start or
		/// empty tag replaces any binding set before, and its end tag leaves it.
		/// </summary>
		public void Handle(Entity entity)
		{
			if (entity.Name != "w:dataBinding" || entity.EntityType == EntityType.EndTag) return;
			SetContextDataBinding(entity);
		}

		private void SetContextDataBinding(Entity entity)
		{
			// The xpath and store item id are stored exactly as GetAttributeValue returns them.
			var dataBinding = new ContentControlDataBinding
			{
				XPath = entity.GetAttributeValue("w:xpath"),
				StoreItemId = entity.GetAttributeValue("w:storeItemID")
			};
			_contentControlParserContext.DataBinding = dataBinding;
		}
	}
}
