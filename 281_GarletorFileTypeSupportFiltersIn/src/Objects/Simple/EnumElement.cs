/*
 * Carries a string value for other code to read. Neither Output overload produces anything, so the
 * element leaves no trace in either direction.
 */
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Simple
{
    internal class EnumElement : SimpleObject
    {
        public string Value
        {
            get;
            private set;
        }

        public EnumElement(string value)
        {
            Value = value;
        }

        internal override void Output(IInxParser parser)
        {
        }

        public override void Output(IInxWriter writer)
        {
        }
    }
}
