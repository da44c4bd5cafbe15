/*
 * Declares a callback type that takes XML content as a single string and returns nothing.
 */
using System;

using Garletor.FileTypeSupport.Filters.Word.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework;
using Garletor.FileTypeSupport.Filters.Word.FrameworkImpl.Extractor;
using Code = Garletor.FileTypeSupport.Filters.Word.Interpretations.Code;
using Garletor.FileTypeSupport.Filters.Word.FileFormat.ETree;

namespace Garletor.FileTypeSupport.Filters.Word.FrameworkImpl.Generator
{
    /// <summary>
    /// Like any delegate, an instance can hold several handlers, and invoking it runs each in the
    /// order attached.
    /// </summary>
    internal delegate void BuildObjectsFromXMLContent( String xmlString );
}
