/*
 * Exposes a core search position to COM callers, passing the term and entry id straight through to
 * one wrapped core object that holds all the state.
 */
namespace Garletor.MultiTerm.COM
{
	using System;
	using System.Runtime.InteropServices;

	[Guid ("A2EC747A-00C1-4062-8FA0-1A4C83310657")]
    [ProgId("GarletorMultiTermCOM180.SearchPosStruct"), ComVisible(true)]
    public class SearchPosStruct : ISearchPosStruct, ICOMWrapper<Garletor.MultiTerm.Core.Common.Search.SearchPosStruct>
    {
        /// <summary>
        /// Null after construction, because the class declares no constructor that sets it.
        /// </summary>
        private Garletor.MultiTerm.Core.Common.Search.SearchPosStruct _SearchPosStruct;
        
        /// <summary>
        /// Must be assigned before Term or EntryId is used, since both dereference the wrapped
        /// object directly.
        /// </summary>
        public Garletor.MultiTerm.Core.Common.Search.SearchPosStruct CoreObject
        {
            get
            {
                return this._SearchPosStruct;
            }

            set  
            {
                this._SearchPosStruct = value;
            }
        }
        
        #region ISearchPosStruct Members

        public string Term
        {
            get
            {
                return _SearchPosStruct.Term;
            }
            set
            {
                _SearchPosStruct.Term = value;
            }
        }

        /// <summary>
        /// Writes land on the shared wrapped object, so the core side sees them.
        /// </summary>
        public int EntryId
        {
            get
            {
                return _SearchPosStruct.EntryId;
            }
            set
            {
                _SearchPosStruct.EntryId = value;
            }
        }

        #endregion
    }
}
