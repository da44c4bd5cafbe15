namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    using System;
    using System.Collections;
    using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Formatting;
    using Garletor.FileTypeSupport.Filters.Excel.Factory;

    /// <summary>
    /// This class is used to hold style details
    /// </summary>
    public class StyleDetail : Component
    {
        /// <summary>
        /// Holds the cell effects objects
        /// </summary>
        private ArrayList _cellEffects;

        /// <summary>
        /// Holds list of character formatting objects
        /// </summary>
        private ArrayList _styleFormat;

        /// <summary>
        /// Gets or sets Cell Effects objects
        /// </summary>
        public ArrayList CellEffects
        {
            get { return _cellEffects; }
            set { _cellEffects = value; }
        }

        /// <summary>
        /// Gets or sets list of character formatting objects
        /// </summary>
        public ArrayList StyleFormat
        {
            get { return _styleFormat; }
            set { _styleFormat = value; }
        }

        /// <summary>
        /// Set the Context List
        /// </summary>
        /// <param name="listName">Context List Name</param>
        /// <param name="listValue">Context List Value</param>
        public override void SetContextList(string listName, ArrayList listValue)
        {
            // Each list is created lazily and then reused, so items from repeated calls
            // accumulate.
            if (listName.Equals("StyleFormat"))
            {
                if (_styleFormat == null)
                {
                    _styleFormat = new ArrayList();
                }

                listValue = _styleFormat;
            }
            else if (listName.Equals("CellEffectCollection"))
            {
                if (_cellEffects == null)
                {
                    _cellEffects = new ArrayList();
                }

                listValue = _cellEffects;
            }
            
            _contextList = listValue;
        }

        /// <summary>
        /// Set the Context
        /// </summary>
        /// <param name="contextName">Context Name</param>
        /// <param name="value">Value for the context</param>
        public override void SetContext(string contextName, Resource value)
        {
            // "CharFormatting" and "CellEffects" each get a new object, and "StyleFormat" is
            // checked separately. A name that matches none of them keeps the value passed in.
            if (contextName.Equals("CharFormatting"))
            {
                value = new CharFormatting();
            }
            else if (contextName.Equals("CellEffects"))
            {
                value = new CellEffects();
            }

            if (contextName.Equals("StyleFormat"))
            {
                value = new StyleFormat();
            }
            
            _contextObj = value;
        }
    }
}
