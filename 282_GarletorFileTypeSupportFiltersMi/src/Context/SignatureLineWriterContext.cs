/*
 * Collects paragraph units and signature line properties for the writer, keeping both in insertion
 * order with no removal. Properties can be looked up by their own id or by shape id.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context
{
    internal class SignatureLineWriterContext
    {
        private readonly List<IParagraphUnit> _paragraphUnits;
        private readonly List<SignatureLineProperty> _signatureLineProperties;

        public SignatureLineWriterContext()
        {
            _paragraphUnits = new List<IParagraphUnit>();
            _signatureLineProperties = new List<SignatureLineProperty>();
        }

        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        public virtual List<IParagraphUnit> GetParagraphUnits()
        {
            // The live list is returned, not a copy, so a caller that changes it changes the
            // context's contents.
            return _paragraphUnits;
        }

        public virtual void AddSignatureLineProperty(SignatureLineProperty signatureLineProperty)
        {
            _signatureLineProperties.Add(signatureLineProperty);
        }

        public virtual SignatureLineProperty GetSignatureLinePropertyById(string signatureLineId)
        {
            // The first match wins, and null is returned when no property has this id. The shape
            // id lookup below follows the same rules.
            return _signatureLineProperties.FirstOrDefault(i => i.Id == signatureLineId);
        }

        public virtual SignatureLineProperty GetSignatureLinePropertyByShapeId(string shapeId)
        {
            return _signatureLineProperties.FirstOrDefault(i => i.ShapeId == shapeId);
        }
    }
}
