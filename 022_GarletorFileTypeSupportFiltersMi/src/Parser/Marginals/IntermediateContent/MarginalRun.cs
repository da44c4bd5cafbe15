/*
 * Groups the formatting elements and the marginal elements, text and codes, of one stretch of
 * header or footer content. Both getters return copies.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals.IntermediateContent
{
    internal class MarginalRun
    {
        private readonly List<IFormattingElement> _formattingElements;
        private readonly List<IMarginalElement> _marginalElements;

        public MarginalRun()
        {
            _formattingElements = new List<IFormattingElement>();
            _marginalElements = new List<IMarginalElement>();
        }

        public void AddMarginalElement(IMarginalElement marginalElement)
        {
            _marginalElements.Add(marginalElement);
        }

        public void AddFormattingElement(IFormattingElement formattingElement)
        {
            // For element types flagged to replace, the last earlier element of exactly the same
            // runtime type is dropped first, so a run keeps at most one of each such type. If
            // there is no earlier one, Remove receives null and changes nothing.
            if (formattingElement.ReplacesPreviousElementOfSameType)
            {
                var type = formattingElement.GetType();
                var previousElementOfSameType = _formattingElements.LastOrDefault(e => e.GetType() == type);
                _formattingElements.Remove(previousElementOfSameType);
            }
            
            _formattingElements.Add(formattingElement);
        }

        public void RemoveFormattingElement(IFormattingElement formattingElement)
        {
            _formattingElements.Remove(formattingElement);
        }

        public List<IMarginalElement> GetMarginalElements() => _marginalElements.ToList();

        public List<IFormattingElement> GetFormattingElements() => _formattingElements.ToList();

        /// <summary>
        /// A run counts as empty only when it has no formatting and no marginal elements.
        /// </summary>
        public bool IsEmpty() => !_formattingElements.Any() && !_marginalElements.Any();

        public void AcceptVisitor(IntermediateContentVisitor visitor)
        {
            visitor.VisitMarginalRun(this);
        }
    }
}
