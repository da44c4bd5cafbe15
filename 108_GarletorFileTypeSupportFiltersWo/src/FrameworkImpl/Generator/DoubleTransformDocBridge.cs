/*
 * Declares four callback signatures as two pairs, one pair for XSL processing and one for non-XSL
 * processing. Each initializer takes a relative file path and a resource type string, and each
 * closer takes an XML string, with no return value. Within a pair the XSL and non-XSL signatures
 * are identical, so one method can be bound to either type. A delegate instance of one type still
 * cannot be assigned to the other without wrapping it.
 */
using System;
using System.Xml.Xsl;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.OfflineMapFile;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.ResourceAccessHelper;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.ResourceManager;
using Garletor.FileTypeSupport.Filters.Word.FrameworkImpl.Common.ResourceAccessHelper;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Code = Garletor.FileTypeSupport.Filters.Word.Interpretations.Code;
using System.Security.Permissions;
using Garletor.FileTypeSupport.Filters.Word.FrameworkImpl.Extractor;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.MappingRule;
using ICSharpCode.SharpZipLib.Zip;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.ETree;

namespace Garletor.FileTypeSupport.Filters.Word.FrameworkImpl.Generator
{
    internal delegate void InializeXSLProcessor( String fileRelativePath, String resourceType );
    internal delegate void CloseXSLProcessor( String xmlString );
    internal delegate void InializeNonXSLProcessor( String fileRelativePath, String resourceType );
    internal delegate void CloseNonXSLProcessor( String xmlString );
}
