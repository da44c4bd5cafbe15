/*
 * Delegate type that builds an IComplexObject from a single XmlPart.
 */
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Objects;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser
{
	internal delegate IComplexObject ComplexObjectCreator(XmlPart part);
}
