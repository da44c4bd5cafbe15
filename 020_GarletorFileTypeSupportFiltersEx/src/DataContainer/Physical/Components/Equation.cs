/*
 * Represents an equation shape whose XML is stored ready-made in XmlContent. Serialization hands
 * that XML back exactly as stored, with no conversion or escaping.
 */
using System;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.Common;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Components;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
	public class Equation : BaseShape
	{
		#region Local Declarations
	  	public string XmlContent{get; set;}
        #endregion

        #region Public Methods

        /// <summary>
        /// Adds nothing to the BaseShape visit and only delegates to the base Accept.
        /// </summary>
        public override void Accept()
        {
            base.Accept();
        }

        /// <summary>
        /// Returns XmlContent as is, so null comes back when it was never set.
        /// </summary>
        public override Object GetXmlString()
        {
            return XmlContent;
        }
        #endregion
	}
}
