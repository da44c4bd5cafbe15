/*
 * Extends the platform's extraction content handler with inline start, end and placeholder tag
 * calls, structure tag calls that also take an object id, and a NextPairId method returning a
 * string. By default allowDuplicate is false and canMovedFromParent is true.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Objects;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser
{
	public interface IOutputWrapper : INativeExtractionContentHandler
	{
		void InlineStartTag(IStartTagProperties tagInfo, bool allowDuplicate = false);
		void InlineEndTag(IEndTagProperties tagInfo, bool allowDuplicate = false);
		void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo, bool canMovedFromParent = true, bool allowDuplicate = false);
		void ObjectStartTag(IStructureTagProperties tagProps, string objectId);
		void ObjectEndTag(IStructureTagProperties tagProps, string objectId);
		string NextPairId();
	}
}
