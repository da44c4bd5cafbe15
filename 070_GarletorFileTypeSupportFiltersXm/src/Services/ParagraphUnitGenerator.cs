using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
	/// <summary>
    /// Generates Paragraph Units from the Xml parse information.
    /// </summary>
    public class ParagraphUnitGenerator
    {
		/// <summary>
		/// Instance of the GARLETORFramework.
		/// </summary>
		private readonly IGarletorFrameworkService _garletorFrameworkService;

		/// <summary>
		/// The xml parser context
		/// </summary>
	    private readonly XmlParserContext _xmlParserContext;

		/// <summary>
		/// Tracking Structure Infos.
		/// </summary>
		private IStructureInfo _lastStructureInfo;

		/// <summary>
        /// Instantiates a new ParagraphUnitGenerator object with the given Context and IGarletorFrameworkService objects.
        /// </summary>
        /// <param name="garletorFrameworkService">GARLETOR Framework service object.</param>
        /// <param name="xmlParserContext">The xml parser context.</param>
		public ParagraphUnitGenerator( IGarletorFrameworkService garletorFrameworkService, XmlParserContext xmlParserContext )
        {
            _garletorFrameworkService = garletorFrameworkService;
	        _xmlParserContext = xmlParserContext;
        }

        /// <summary>
        /// Generates a Paragraph Unit.
        /// </summary>
        public IParagraphUnit CreateParagraphUnit()
        {
	        // Only the parser contexts up to the first one that does not inherit from its parent
	        // are collected.
	        IContextProperties propertiesForParagraphUnit = PrepareParagraphProperties();

			// With no contexts, the unit is created without context properties.
			if( propertiesForParagraphUnit.Contexts.Any() )
			{
				return _garletorFrameworkService.CreateParagraphUnit( propertiesForParagraphUnit );
			}
			return _garletorFrameworkService.CreateParagraphUnit();
        }

	    private IContextProperties PrepareParagraphProperties()
	    {
			IEnumerable <NodeContextInformation> contexts = _xmlParserContext.Contexts;
		    IContextProperties returnObject = _garletorFrameworkService.CreateContextProperties();

			foreach( NodeContextInformation currentContext in contexts )
		    {
			    SetParagraphStructureInfo( currentContext, returnObject );
				var sidsToRemove = new List<IContextInfo>();
			    foreach( IContextInfo currentContextInfo in currentContext.ContextProperties.Contexts )
			    {
				    // Clones are added, so removing sids from the parser context afterwards leaves
				    // the paragraph unit's copies intact.
				    returnObject.Contexts.Add( currentContextInfo.Clone() as IContextInfo );

					//This is a workaround for :
					//SDLXLIFF expects that if there is a sid in the context information it will be in the content of the
					// garletor:seg, so we need to push the sids onto the content and remove them from the context information.
				    if( currentContextInfo.ContextType == "garletor:sid" )
				    {
						sidsToRemove.Add( currentContextInfo );
					}
			    }

				//remove the current sids
			    sidsToRemove.ForEach(
				    ci => currentContext.ContextProperties.Contexts.Remove( ci ) );

				// The current context is still included; only outer contexts are skipped once
				// inheritance stops.
				if( !currentContext.InheritContextFromParent )
				{
					break;
				}
		    }

		    return returnObject;
	    }

	    /// <summary>
	    /// Contexts run from innermost outward, so each new structure becomes the parent of the
	    /// previous one, building the chain from the inside out.
	    /// </summary>
	    private void SetParagraphStructureInfo( NodeContextInformation currentContext, IContextProperties propertiesForParagraphUnit )
	    {
		    if( currentContext.ContextProperties.StructureInfo != null )
		    {
			    if( propertiesForParagraphUnit.StructureInfo == null )
			    {
					//there was no previous nesting, so just set this element as is.
				    propertiesForParagraphUnit.StructureInfo = currentContext.ContextProperties.StructureInfo;

				    _lastStructureInfo = currentContext.ContextProperties.StructureInfo;
				    // The outermost structure seen so far has no parent until a further context
				    // supplies one.
				    _lastStructureInfo.ParentStructure = null;

			    }
			    else
			    {
					//a new XML structure has been detected, so this new structure should be set as the parent of the previous structure and become
					//the last structure.
				    _lastStructureInfo.ParentStructure = currentContext.ContextProperties.StructureInfo;

				    // This structure object is shared with the parser context, so setting its
				    // parent here also changes the parser's copy.
				    _lastStructureInfo = currentContext.ContextProperties.StructureInfo;
				    _lastStructureInfo.ParentStructure = null;
			    }
		    }
	    }
    }
}
