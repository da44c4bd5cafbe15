/*
 * Facade that scripts call into, with every argument and result passed as plain strings, integers,
 * lists or objects. Persistance levels are addressed here by string id rather than by
 * IPersistanceLevel. The members group into entry lifecycle (load, render, save, merge, close),
 * permission queries at entry and index level, and level editing (add, remove, move, get and set
 * values, activate inputs). The rest cover reference editing for xrefs, hrefs and clinks, search,
 * and multimedia handling.
 */
using System.Collections;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
    /// <summary>A facade towards the scripts.</summary>
    public interface IScriptingHost
    {
        /// <summary>
        /// isFromDefaultLayout is optional and defaults to false, so callers that omit it are
        /// treated as not coming from the default layout. The result is typed object, which leaves
        /// its shape to the implementation.
        /// </summary>
        object Search(string query, string index, int maxHits, bool returnIDs, bool isFromDefaultLayout = false);

        /// <summary>
        /// The concept arrives as a JSON string, and onResolve and onReject are typed object, so
        /// this signature places no constraint on them.
        /// </summary>
        void SaveConcept(string jsonConcept, object onResolve, object onReject);

        void MergeWithCurrentEntry(string entryId);

        bool isEditable(string persistanceLevelId);

        string GetContent();

        void OnAppletLoad();

        string GetCurrentUser();

        string GetSchema();

        string RenderLayout(string content);

        bool SaveEntry(string content);

        void CloseEntry();

        bool IsEntryLevelRead();

        bool IsEntryLevelWrite();

        bool CanChangeEntryClass();

        object GetIndexes();

        object GetWriteIndexes();

        object GetRemoveIndexes();

        object GetBidiWriteIndexes();

        object GetWriteEntryClasses();

        object GetWriteEntryClassIds();

        string MergeEntry(string content, string entryId);

        int GetDefaultEntryClassID();

        /// <summary>
        /// Checks if a file exists.
        /// </summary>
        bool IsFileExists(string path);

        void moveUp(string persistanceId);

        void moveDown(string persistanceId);

        int insertSynonym(string id);

        int insertTerm(string id);

        string getPath(string persistanceLevelId);

        string getLocalisedString(string key);

        void limitTermText();

        void activateInputControl(string id);

        bool setValue(string persistanceLevelId, string newValue);

        void activateInputControlWithValue(string id, string value);

        string getValue(string persistanceLevelId);

        bool isActive();

        string getHtml();

        string getExceptionArguments();

        int getChildrenLevelCount(string persistanceLevelId);

        void removeLevel(string persistanceLevelId);

        IList getAvailableChildren(string parentPersistanceLevelId);

        IList getIndexLevelAvailableChildren(string parentPersistanceLevelId);

        IList getDescriptionLevelAvailableChildren(string parentPersistanceLevelId);

        int addLevel(string Index);

        bool isContainsXrefs(string id);

        IList getIndexesArrayList();

        /// <summary>
        /// The edit and add methods take integer ids, while the matching remove methods take string
        /// ids for both the level and the reference index.
        /// </summary>
        void activateXrefEdit(int id, int xrefIndex, string beforeText, string afterText);

        void activateClinkEdit(int id, int xrefIndex, string beforeText, string afterText);

        void addXref(int id, int xrefId, string xrefText, string sourceIndex, string term);

        void addHref(int id, int xrefId, string xrefText, string link);

        void addClink(int id, int xrefId, string xrefText, string entryId);

        void removeXref(string id, string xrefIndex);

        void removeHref(string id, string xrefIndex);

        void removeClink(string id, string xrefIndex);

        IList searchToArrayList(string query, string sourceIndex, int MaxHits, bool returnIds);

        void activateHrefEdit(int id, int hrefIndex, string beforeText, string afterText);

        void init();

        bool save();

        string setNewMedia();

        int addBlob(string filePath);

        string getResources();

    }
}
