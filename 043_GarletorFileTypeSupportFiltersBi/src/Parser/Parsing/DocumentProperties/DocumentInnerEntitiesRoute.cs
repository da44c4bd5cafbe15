/*
 * Reads the DocDir leaf and stores its raw value as the document direction on the shared object
 * model.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.DocumentProperties
{
	internal class DocumentInnerEntitiesRoute : FilterRoute<MifEntity>
	{
		//  Fields --------------------------------------------------------------

		private readonly MifObjectModelContext _mifObjectModelContext;


		//  Constructors --------------------------------------------------------

		public DocumentInnerEntitiesRoute(MifObjectModelContext mifObjectModelContext)
		{
			_mifObjectModelContext = mifObjectModelContext;
		}


		//  Methods -------------------------------------------------------------

		protected override bool CanHandle(MifEntity message)
		{
			return message.Type == EntityType.LeafTag && message.Name == "DocDir";
		}

		protected override void Handle(MifEntity message)
		{
			// The value is stored without parsing. Document must already exist in the context, and
			// a second DocDir overwrites the first.
			_mifObjectModelContext.Document.DocumentDirection = message.Value;
		}
	}
}
