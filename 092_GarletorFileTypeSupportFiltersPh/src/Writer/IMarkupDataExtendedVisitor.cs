/*
 * Extends the markup visitor with a method to visit a collection of child markup items.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Writer
{
	internal interface IMarkupDataExtendedVisitor : IMarkupDataVisitor
	{
		void VisitChildren(IEnumerable<IAbstractMarkupData> container);
	}
}
