/*
 * Answers a user's permission questions about a termbase by calling the terminology connection
 * provider with the user's cookie. Each lookup runs lazily on first read and the answer is cached
 * for the life of the object. Flags are held in nullable booleans, where null means not yet asked;
 * the lists and the parsed entry-class XML stay null until first use. Only
 * CanEditTermbaseDefinition is fixed at construction. Nothing resets the caches, so an existing
 * instance keeps its first answers.
 */
using System.Xml;
using System.Collections.Generic;
using Garletor.MultiTerm.Client.TerminologyProvider.Entry;
using Garletor.MultiTerm.Core;
using Garletor.MultiTerm.Core.Contracts;
using Garletor.MultiTerm.Core.Logging;
using Garletor.MultiTerm.Core.Resources;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Permission
{
    /// <summary>
    /// MultiTerm specific implementation for <see cref="IAccessPermission"/>
    /// </summary>
    internal class AccessPermission : IAccessPermission {
      public bool CanChangeEntryClass { 
        get {
          if (!_canChangeEntryClass.HasValue) {
            _canChangeEntryClass = _terminologyService.TermbaseCanChangeEntryClass(_userCookie);
          }
          return _canChangeEntryClass.Value;
        }
      }

      public bool CanEditTermbaseDefinition { get; private set; }

      public bool CanExport {
        get {
          if (!_canExport.HasValue) {

            bool can_import, can_export;
            // One provider call returns both import and export rights, so both caches are filled
            // here, and a later CanImport read makes no call of its own.
            _terminologyService.TermbaseGetCanImportExport(_userCookie, out can_import, out can_export);

            _canInport = can_import;
            _canExport = can_export;
          }

          return _canExport.Value;
        }
      }

      public bool CanImport {
        get {
          if (!_canInport.HasValue) {

            bool can_import, can_export;
            // Mirrors CanExport: whichever of the two properties is read first fills both caches.
            _terminologyService.TermbaseGetCanImportExport(_userCookie, out can_import, out can_export);

            _canInport = can_import;
            _canExport = can_export;
          }

          return _canInport.Value;
        }
      }

      public IList<IEntryClassPermission> EntryClassesPermissions {
        get {
          if (_entryClassPermitionsList == null) {
            // The raw entry-class XML is parsed once into _xmlClassesDoc, then turned into
            // permission objects by EntryClassPermission.FromXmlDocument.
            if (_xmlClassesDoc == null) {
              var xmlClasses = _terminologyService.TermbaseGetEntryClassesUnknown(_userCookie);
              _xmlClassesDoc = new XmlDocument();
              _xmlClassesDoc.LoadXml(xmlClasses);
            }
            _entryClassPermitionsList = EntryClassPermission.FromXmlDocument(_xmlClassesDoc);
          }

          // Callers get a read-only wrapper over the cached list, so they cannot add or remove
          // entries.
          return _entryClassPermitionsList.AsReadOnly();
        }
      }

      public bool EntryLevelRead {
        get {
          if (!_entryRead.HasValue) {
            int result = _terminologyService.TermbaseGetConceptRead(_userCookie);
            // The provider returns an int; any nonzero value, not only 1, counts as read access.
            _entryRead = result != 0;
          }
          return _entryRead.Value;
        }
      }

      public bool EntryLevelWrite {
        get {
          if (!_entryWrite.HasValue) {
            int result = _terminologyService.TermbaseGetConceptWrite(_userCookie);
            _entryWrite = result != 0;
          }
          return _entryWrite.Value;
        }
      }

      public IList<IIndexPermission> IndexesPermissions {
        get {
          if (_indexPermissionsList == null) {
            string readXML;
            _terminologyService.TermbaseLanguagesRead(_userCookie, out readXML);
            string writeXml;
            _terminologyService.TermbaseLanguagesWrite(_userCookie, out writeXml);
            // Read and write language rights come from two separate calls and are merged by
            // IndexPermission.FromXml into one list, which is returned unwrapped.
            _indexPermissionsList = IndexPermission.FromXml(readXML, writeXml);
          }
          return _indexPermissionsList;
        }
      }

      public bool MustUseInputModel {
        get {
          if (!_mustUseInputModel.HasValue) {
            bool result;
            _terminologyService.TermbaseGetMustUseInputModel(_userCookie, out result);
            _mustUseInputModel = result;
          }
          return _mustUseInputModel.Value;
        }
      }

        public AccessPermission( ITerminologyConnectionProvider _terminologyService, UserPrivilege privilege, string userCookie) {
          this._terminologyService = _terminologyService;
          _userCookie = userCookie;
          // Only the AdminUser privilege grants definition editing; every other privilege value
          // yields false.
          CanEditTermbaseDefinition = privilege == UserPrivilege.AdminUser;
      }

      private string _userCookie;
        private ITerminologyConnectionProvider _terminologyService;
        private bool? _mustUseInputModel;
        private bool? _canInport;
        private bool? _canExport;
        private bool? _entryRead;
        private bool? _entryWrite;
        private bool? _canChangeEntryClass;
        private List<IEntryClassPermission> _entryClassPermitionsList;
        private List<IIndexPermission> _indexPermissionsList;

        private System.Xml.XmlDocument _xmlClassesDoc;
    }
}
