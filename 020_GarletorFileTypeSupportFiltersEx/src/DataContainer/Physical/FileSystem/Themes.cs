/*
 * Holds a workbook's theme data in one ThemeDetail and hands it out as the current context object
 * when the "ThemeDetail" context is set. It is created on the first request through the
 * ThemesCollection property and reused afterwards, so every matching call returns the same
 * instance. Other names store the caller's value unchanged.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.util;
using Garletor.FileTypeSupport.Filters.Excel.Embedding;


namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem
{
    public class Themes : BaseFileSystem
    {
        #region Fields
        /// <summary>
        /// Null until the first "ThemeDetail" context or an explicit assignment; replacing it
        /// through the setter changes what later matching calls hand out.
        /// </summary>
        private ThemeDetail _themesCollection;


        #endregion Fields

        #region Properties
        public ThemeDetail ThemesCollection
        {
            get { return this._themesCollection; }
            set { this._themesCollection = value; }
        }
        #endregion Properties
        #region Methods

        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource)
        {
            
        }

        public override void Accept()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void HasContent(bool value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetContext(string contextName, Resource value)
        {
            // The name must match exactly and case-sensitively; the passed value is ignored in
            // favour of the shared ThemeDetail, and a null contextName throws a
            // NullReferenceException.
            if (contextName.Equals("ThemeDetail"))
            {
                if (ThemesCollection == null)
                {
                    ThemesCollection = new ThemeDetail();
                }
                value = ThemesCollection;
            }
            _contextObj = value;
        }

        public override void SetContextList(string listName, ArrayList listValue)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetContextTable(string listName, OrderedDictionary tblValue)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion Methods
    }
}
