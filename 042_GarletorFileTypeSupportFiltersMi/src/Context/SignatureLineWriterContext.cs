using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// Holds the paragraph units and signature line properties collected for writing signature
    /// lines.
    /// </summary>
    internal class SignatureLineWriterContext
    {
        private readonly List<IParagraphUnit> _paragraphUnits;
        private readonly List<SignatureLineProperty> _signatureLineProperties;

        public SignatureLineWriterContext()
        {
            _paragraphUnits = new List<IParagraphUnit>();
            _signatureLineProperties = new List<SignatureLineProperty>();
        }

        /// <summary>
        ///     Only marked as virtual so we can test some functionality without using a mocking framework.
        /// </summary>
        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        /// <summary>
        ///     Only marked as virtual so we can test some functionality without using a mocking framework.
        /// </summary>
        public virtual List<IParagraphUnit> GetParagraphUnits()
        {
            // Returns the live list rather than a copy, so callers' changes show up in this
            // context.
            return _paragraphUnits;
        }

        /// <summary>
        ///     Only marked as virtual so we can test some functionality without using a mocking framework.
        /// </summary>
        public virtual void AddSignatureLineProperty(SignatureLineProperty signatureLineProperty)
        {
            _signatureLineProperties.Add(signatureLineProperty);
        }

        /// <summary>
        ///     Only marked as virtual so we can test some functionality without using a mocking framework.
        /// </summary>
        public virtual SignatureLineProperty GetSignatureLinePropertyById(string signatureLineId)
        {
            // The first match wins when ids repeat. Returns null when nothing matches.
            return _signatureLineProperties.FirstOrDefault(i => i.Id == signatureLineId);
        }

        /// <summary>
        ///     Only marked as virtual so we can test some functionality without using a mocking framework.
        /// </summary>
        public virtual SignatureLineProperty GetSignatureLinePropertyByShapeId(string shapeId)
        {
            // Lookup by shape id instead of signature line id. The first match wins, and the
            // result is null when none matches.
            return _signatureLineProperties.FirstOrDefault(i => i.ShapeId == shapeId);
        }
    }
}
