/*
 * Tracks the context and structure information gathered while parsing a Word document. It keeps a
 * context list whose last entry is the current context, a structure list, and a heading list with
 * a temporary copy. PushState and PopState park these three lists on a stack so nested content can
 * be parsed with fresh lists, and each PushState must be paired with a PopState. Table and
 * list-item context entries can be taken out of the context list and later put back at their
 * former indexes through a stack of stored positions. Root and parent lookups combine the
 * structure list with the heading list by walking ancestor chains.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Exceptions;
using Garletor.FileTypeSupport.Framework.NativeApi;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class ContextInformationParserContext
    {
        /// <summary>
        /// Saved list triples pushed by PushState; each entry is an instance of this class used
        /// only to hold three lists.
        /// </summary>
        readonly Stack<ContextInformationParserContext> _states;
        List<IContextInfo> _contextInfos;
        List<IStructureInfo> _structureInfos;
        List<StructureInfoExtended> _headingStructureInfos;
        /// <summary>
        /// Stays null until InitializeTempHeadingStructureInfos runs, so that call must come before
        /// InitializeHeadingStructureInfos or CurrentTempHeadingStructureInformation.
        /// </summary>
        List<StructureInfoExtended> _tempHeadingStructureInfos;
        /// <summary>
        /// Entries taken out of the context list together with the index each one had, pushed by
        /// StoreContextInformation and popped by RestoreContextInformation.
        /// </summary>
        readonly Stack<ContextInfoPosition> _storedContextInfos;
        /// <summary>
        /// Set only when a Store call really moved entries, so the matching Restore call does
        /// nothing when there was nothing to put back.
        /// </summary>
        bool _isInsideTable;
        bool _isInsideListItem;

        public ContextInformationParserContext()
        {
            _states = new Stack<ContextInformationParserContext>();
            _contextInfos = new List<IContextInfo>();
            _structureInfos = new List<IStructureInfo>();
            _headingStructureInfos = new List<StructureInfoExtended>();
            _storedContextInfos = new Stack<ContextInfoPosition>();
            _isInsideTable = false;
            _isInsideListItem = false;
        }

        public virtual IList<IContextInfo> ContextInformations
        {
            get { return _contextInfos; }
        }

        /// <summary>
        /// Only the last entry is checked; an empty list gives false.
        /// </summary>
        public virtual bool IsCurrentContextInformationOfType(string contextType)
        {
            return _contextInfos.Count > 0 && _contextInfos[_contextInfos.Count - 1].ContextType == contextType;
        }

        public virtual bool ContextInformationContainsType(string contextType)
        {
            return _contextInfos.Any(contextInfo => contextInfo.ContextType == contextType);
        }

        public virtual IContextInfo CurrentContextInformation
        {
            get { return _contextInfos.LastOrDefault(); }
        }

        /// <summary>
        /// Null is dropped without error, so entries added here are never null.
        /// </summary>
        public virtual void AddContextInformation(IContextInfo contextInfo)
        {
            if(contextInfo == null)
            {
                return;
            }

            _contextInfos.Add(contextInfo);
        }

        /// <summary>
        /// Position must lie in 0..Count, or List.Insert throws ArgumentOutOfRangeException.
        /// </summary>
        public virtual void InsertContextInformation(int position, IContextInfo contextInfo)
        {
            if (contextInfo == null)
            {
                return;
            }

            _contextInfos.Insert(position, contextInfo);
        }

        public virtual IStructureInfo CurrentStructureInformation
        {
            get { return _structureInfos.LastOrDefault(); }
        }

        public virtual void AddStructureInformation(IStructureInfo structureInfo)
        {
            if(structureInfo == null)
            {
                return;
            }

            _structureInfos.Add(structureInfo);
        }

        public int GetStructureInformationCount()
        {
            return _structureInfos.Count;
        }

        /// <summary>
        /// Builds a new list from the temp list, so later adds or clears on either list do not
        /// touch the other; the entries themselves are shared.
        /// </summary>
        public virtual void InitializeHeadingStructureInfos()
        {
            _headingStructureInfos = new List<StructureInfoExtended>(_tempHeadingStructureInfos);
        }

        public virtual void InitializeTempHeadingStructureInfos()
        {
            _tempHeadingStructureInfos = new List<StructureInfoExtended>(_headingStructureInfos);
        }

        public StructureInfoExtended CurrentHeadingStructureInformation
        {
            get { return _headingStructureInfos.LastOrDefault(); }
        }

        public StructureInfoExtended CurrentTempHeadingStructureInformation
        {
            get { return _tempHeadingStructureInfos.LastOrDefault(); }
        }

        public virtual void AddHeadingStructureInformation(StructureInfoExtended structureInfoExtended)
        {
            _headingStructureInfos.Add(structureInfoExtended);
        }

        public virtual void ClearHeadingStructures()
        {
            _headingStructureInfos.Clear();
        }

        public int GetHeadingStructureInformationCount()
        {
            return _headingStructureInfos.Count;
        }

        /// <summary>
        /// Uses the first entry of each list. With no heading it returns the first structure entry;
        /// with no structure entry it returns the first heading's StructureInformation.
        /// </summary>
        public virtual IStructureInfo CurrentRootStructureInformation
        {
            get
            {
                var structureInfo = _structureInfos.FirstOrDefault();
                var headingStructureInfo = _headingStructureInfos.FirstOrDefault();
                return GetStructureInfoByFunction(
                    structureInfo,
                    headingStructureInfo,
                    GetRootStructureInfo);
            }
        }

        /// <summary>
        /// Walks up from the structure's parent. If the heading turns up among its ancestors, the
        /// heading is the root; otherwise the structure is. Example: chain S to P to H with heading
        /// H gives H, while a chain that never reaches H gives S.
        /// </summary>
        IStructureInfo GetRootStructureInfo(IStructureInfo structureInfo, IStructureInfo headingStructureInfo)
        {
            var parentStructureInfo = structureInfo.ParentStructure;
            while(parentStructureInfo != null)
            {
                // The heading is never null here, because GetStructureInfoByFunction returns early
                // when it is null.
                if(headingStructureInfo.Equals(parentStructureInfo))
                {
                    return headingStructureInfo;
                }
                parentStructureInfo = parentStructureInfo.ParentStructure;
            }
            return structureInfo;
        }

        /// <summary>
        /// Compares against the last heading entry, not the first one as the root lookup does.
        /// </summary>
        public virtual IStructureInfo GetParentStructureInformation(IStructureInfo structureInfo)
        {
            return GetStructureInfoByFunction(
                structureInfo,
                CurrentHeadingStructureInformation,
                GetParentStructureInfo);
        }

        /// <summary>
        /// The reverse of the root choice: a structure whose ancestors include the heading is
        /// returned itself, and any other structure yields the heading.
        /// </summary>
        IStructureInfo GetParentStructureInfo(IStructureInfo structureInfo, IStructureInfo headingStructureInfo)
        {
            var parentStructureInfo = structureInfo.ParentStructure;
            while(parentStructureInfo != null)
            {
                if(headingStructureInfo.Equals(parentStructureInfo))
                {
                    return structureInfo;
                }
                parentStructureInfo = parentStructureInfo.ParentStructure;
            }
            return headingStructureInfo;
        }

        IStructureInfo GetStructureInfoByFunction(IStructureInfo structureInfo, StructureInfoExtended headingStructureInfoExtended, System.Func<IStructureInfo, IStructureInfo, IStructureInfo> getStructureInfoFunction)
        {
            // A null wrapper and a wrapper with null StructureInformation are treated the same
            // way.
            var headingStructureInfo = headingStructureInfoExtended != null ? headingStructureInfoExtended.StructureInformation : null;
            if(headingStructureInfo == null)
            {
                return structureInfo;
            }
            if(structureInfo == null)
            {
                return headingStructureInfo;
            }
            return getStructureInfoFunction(structureInfo, headingStructureInfo);
        }

        /// <summary>
        /// Only the context, structure and heading lists are saved. The temp heading list, the
        /// stored positions and the table and list-item flags carry over unchanged.
        /// </summary>
        public virtual void PushState()
        {
            // The object initializer can set private fields because the holder is of the same
            // class.
            var state = new ContextInformationParserContext
            {
                _contextInfos = _contextInfos,
                _structureInfos = _structureInfos,
                _headingStructureInfos = _headingStructureInfos
            };
            _states.Push(state);
            _contextInfos = new List<IContextInfo>();
            _structureInfos = new List<IStructureInfo>();
            _headingStructureInfos = new List<StructureInfoExtended>();
        }

        public virtual void PopState()
        {
            // Stack.Pop throws InvalidOperationException if there was no matching PushState.
            var state = _states.Pop();
            _contextInfos = state._contextInfos;
            _structureInfos = state._structureInfos;
            _headingStructureInfos = state._headingStructureInfos;
        }

        /// <summary>
        /// Does nothing without a table entry. If a table entry exists but no row or cell entry
        /// does, the call throws after the earlier entries were already moved.
        /// </summary>
        public virtual void StoreTableContextInformation()
        {
            if(!ContextInformationContainsType("garletor:table"))
            {
                return;
            }
            StoreContextInformation("garletor:table");
            StoreContextInformation("garletor:table-row");
            StoreContextInformation("x-tm-table-cell");
            _isInsideTable = true;
        }

        /// <summary>
        /// Restores in the reverse order of storing, so each insert lands at the index it had when
        /// it was removed. Example: [doc, table, row, cell, para] stores table, row and cell, each
        /// at index 1, leaving [doc, para]. Inserting cell, then row, then table at index 1
        /// rebuilds the original list.
        /// </summary>
        public virtual void RestoreTableContextInformation()
        {
            if(!_isInsideTable)
            {
                return;
            }
            RestoreContextInformation("x-tm-table-cell");
            RestoreContextInformation("garletor:table-row");
            RestoreContextInformation("garletor:table");
            _isInsideTable = false;
        }

        public virtual void StoreListItemContextInformation()
        {
            if(!ContextInformationContainsType("x-tm-listitem"))
            {
                return;
            }
            StoreContextInformation("x-tm-listitem");
            _isInsideListItem = true;
        }

        /// <summary>
        /// Only the first entry of the given type is moved, and its index is taken at the moment of
        /// removal.
        /// </summary>
        void StoreContextInformation(string contextType)
        {
            if(_contextInfos.All(s => s.ContextType != contextType))
            {
                throw new ContextInformationException("No current structure information exists.");
            }
            var contextInfo = _contextInfos.First(ci => ci.ContextType == contextType);
            var position = _contextInfos.IndexOf(contextInfo);
            var contextInfoPosition = new ContextInfoPosition(contextInfo, position);
            _storedContextInfos.Push(contextInfoPosition);
            _contextInfos.Remove(contextInfo);
        }

        public virtual void RestoreListItemContextInformation()
        {
            if(!_isInsideListItem)
            {
                return;
            }
            RestoreContextInformation("x-tm-listitem");
            _isInsideListItem = false;
        }

        /// <summary>
        /// The check scans the whole stack, but the entry put back is always the top one, whatever
        /// its type, so restores must mirror stores in reverse.
        /// </summary>
        void RestoreContextInformation(string contextType)
        {
            if(_storedContextInfos.All(s => s.ContextInfo.ContextType != contextType))
            {
                throw new ContextInformationException("No context information exists.");
            }
            var contextInfoPosition = _storedContextInfos.Pop();
            var contextInfo = contextInfoPosition.ContextInfo;
            var position = contextInfoPosition.Position;
            // If the list has shrunk below the saved index since the store, Insert throws.
            _contextInfos.Insert(position, contextInfo);
        }

        /// <summary>
        /// The context entry goes first. If the structure check then throws, the context entry is
        /// already gone.
        /// </summary>
        public virtual void RemoveCurrentContextAndStructureInformationIfContextTypeIs(string contextType)
        {
            RemoveCurrentContextInformationIfContextTypeIs(contextType);
            RemoveCurrentStructureInformationIfContextTypeIs(contextType);
        }

        /// <summary>
        /// Remove the current Context info from the list if the current Context info ContextType is equal to the contextType.
        /// </summary>
        public virtual void RemoveCurrentContextInformationIfContextTypeIs(string contextType)
        {
            // Unlike RemoveCurrentContextInformation, this throws ContextInformationException on
            // an empty list or a type mismatch instead of doing nothing.
            if(CurrentContextInformation == null)
            {
                throw new ContextInformationException("No current context information exists.");
            }
            if(CurrentContextInformation.ContextType != contextType)
            {
                throw new ContextInformationException(string.Format("The current context information context type '{0}' is different than expected '{1}'.", CurrentContextInformation.ContextType, contextType));
            }
            if(_contextInfos.Count > 0)
            {
                _contextInfos.RemoveAt(_contextInfos.Count - 1);
            }
        }

        /// <summary>
        /// Remove the current Structure info from the list if the current Structure info Context info ContextType is equal to the contextType.
        /// </summary>
        public void RemoveCurrentStructureInformationIfContextTypeIs(string contextType)
        {
            if(CurrentStructureInformation == null)
            {
                throw new ContextInformationException("No current structure information exists.");
            }
            // The type checked is that of the ContextInfo attached to the last structure entry.
            if(CurrentStructureInformation.ContextInfo.ContextType != contextType)
            {
                throw new ContextInformationException(string.Format("The current structure information context type '{0}' is different than expected '{1}'.", CurrentStructureInformation.ContextInfo.ContextType, contextType));
            }
            if(_structureInfos.Count > 0)
            {
                _structureInfos.RemoveAt(_structureInfos.Count - 1);
            }
        }

        /// <summary>
        /// Pops from the end and stops at the first shallower entry, so deeper entries below it
        /// stay. Example: depths [1, 3, 2] with depth 2 become [1].
        /// </summary>
        public virtual void RemoveHeadingStructureInformationWithDepthGreaterOrEqual(int depth)
        {
            while(CurrentHeadingStructureInformation != null && CurrentHeadingStructureInformation.DepthInHeadingTree >= depth)
            {
                _headingStructureInfos.RemoveAt(_headingStructureInfos.Count - 1);   
            }
        }

        /// <summary>
        /// Closes one open block according to the current context type; unlisted types and an empty
        /// list are left as they are.
        /// </summary>
        public virtual void RemoveRemainingContextAndStructureInformation()
        {
            if(CurrentContextInformation == null)
            {
                return;
            }
            switch(CurrentContextInformation.ContextType)
            {
                // A heading has both a context and a structure entry; a list item directly under
                // it loses only its context entry.
                case "x-tm-heading":
                    RemoveCurrentContextAndStructureInformationIfContextTypeIs("x-tm-heading");
                    if(CurrentContextInformation == null)
                    {
                        return;
                    }
                    if(CurrentContextInformation.ContextType == "x-tm-listitem")
                    {
                        RemoveCurrentContextInformationIfContextTypeIs("x-tm-listitem");
                    }
                    return;
                case "garletor:title":
                    RemoveCurrentContextAndStructureInformationIfContextTypeIs("garletor:title");
                    return;
                case "Subtitle":
                    RemoveCurrentContextAndStructureInformationIfContextTypeIs("Subtitle");
                    return;
                // List items and paragraphs are removed from the context list only; the structure
                // list is not touched.
                case "x-tm-listitem":
                    RemoveCurrentContextInformationIfContextTypeIs("x-tm-listitem");
                    return;
                case "garletor:paragraph":
                    RemoveCurrentContextInformationIfContextTypeIs("garletor:paragraph");
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Variant that does not throw: it ignores an empty list and does not check the type.
        /// </summary>
        public virtual void RemoveCurrentContextInformation()
        {
            if(_contextInfos.Count > 0)
            {
                _contextInfos.RemoveAt(_contextInfos.Count - 1);
            }
        }
    }
}
