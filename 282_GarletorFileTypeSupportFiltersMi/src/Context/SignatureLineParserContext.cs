/*
 * Holds signature line properties collected during parsing in an insertion-ordered list, where
 * they can be looked up by shape id and removed by reference.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context
{
    internal class SignatureLineParserContext
    {
        private readonly List<SignatureLineProperty> _signatureLineProperties;

        public SignatureLineParserContext()
        {
            _signatureLineProperties = new List<SignatureLineProperty>();
        }

        public virtual void AddSignatureLineProperty(SignatureLineProperty signatureLineProperty)
        {
            _signatureLineProperties.Add(signatureLineProperty);
        }

        public virtual SignatureLineProperty GetSignatureLineProperty(string shapeId)
        {
            // Returns the first property whose ShapeId matches, or null when none does. If two
            // properties share a shape id, the earlier one always wins.
            return _signatureLineProperties.FirstOrDefault(slp => slp.ShapeId == shapeId);
        }

        public virtual void RemoveSignatureLineProperty(SignatureLineProperty signatureLineProperty)
        {
            // Removal is by reference, and only the first occurrence of that instance is removed.
            _signatureLineProperties.Remove(signatureLineProperty);
        }
    }
}
