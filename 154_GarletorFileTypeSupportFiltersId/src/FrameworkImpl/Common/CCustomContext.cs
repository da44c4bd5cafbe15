/*
 * A public subclass of ContextData that passes the name, code, description and display color
 * straight to the base constructor.
 */
using System.Drawing;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common
{
    public class CCustomContext : ContextData
    {
        public CCustomContext(string name, string code, string description, Color color) : base(name, code, description, color)
        {
        }
    }
}
