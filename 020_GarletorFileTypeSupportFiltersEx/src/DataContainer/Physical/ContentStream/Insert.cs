using System.Xml.Xsl;
using Garletor.FileTypeSupport.Filters.Excel.Factory;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.ContentStream
{
    /// <summary>
    /// Has all the attributes of the Insert tag which has a similar definition as Charrun tag
    /// </summary>
    public class Insert : BaseCharRun
    {
    }
}
