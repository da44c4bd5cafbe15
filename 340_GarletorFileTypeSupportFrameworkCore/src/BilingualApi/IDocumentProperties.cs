using System;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Properties of a bilingual document: its languages and the table of repeated segments.
    /// </summary>
    public interface IDocumentProperties : ICloneable
    {
        Language SourceLanguage { get; set; }

        Language TargetLanguage { get; set; }

        /// <summary>
        /// The segments that repeat in the document.
        /// </summary>
        IRepetitionsTable Repetitions { get; set; }

        /// <summary>
        /// The path the document was last opened from, or null.
        /// </summary>
        string LastOpenedAsPath { get; set; }

        /// <summary>
        /// The path the document was last saved to, or null.
        /// </summary>
        string LastSavedAsPath { get; set; }
    }
}
