/*
 * Keeps the equation paragraph units available to the writer, together with the id of the one
 * currently being written.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class EquationWriterContext
    {
        public string CurrentParagaphId { get; set; }

        /// <summary>
        /// Returns the first unit in EquationTexts whose id matches, or null if none does.
        /// </summary>
        public IParagraphUnit GetParagarph(string paragarphId)
        {
            return EquationTexts.FirstOrDefault(p => p.Id() == paragarphId);
        }

        public readonly List<IParagraphUnit> EquationTexts = new List<IParagraphUnit>();
    }
}
