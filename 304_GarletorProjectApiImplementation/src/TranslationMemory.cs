using System;
using System.Collections.Generic;
using Garletor.ProjectApi.Implementation.Xml;
using Garletor.Core.Globalization;
using System.Collections;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Represents a TranslationMemory.
    /// </summary>
    public class TranslationMemory : AbstractServerItem, ITranslationMemory
    {
        /// <summary>
        /// The internal Xml representation.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.TranslationMemory _xmlTranslationMemory;

        /// <summary>
        /// The translation memory type.
        /// </summary>
        private TranslationMemoryType _type;

        /// <summary>
        /// The language information.
        /// </summary>
        private IProjectLanguageInfo _projectLanguageInfo;

        /// <summary>
        /// The project.
        /// </summary>
        private Project _project;

        /// <summary>
        /// The lazy-loaded physical translation memories.
        /// </summary>
        private List<PhysicalTranslationMemory> _lazyPhysicalTranslationMemories;

        /// <summary>
        /// Initializes a new instance of the TranslationMemory class.
        /// </summary>
        /// <param name="server">The server this translation memory belongs to.</param>
        /// <param name="xmlTranslationMemory"></param>
        /// <param name="type">The translation memory type.</param>
        /// <param name="projectLanguageInfo">The language information.</param>
        internal TranslationMemory(Server server, Garletor.ProjectApi.Implementation.Xml.TranslationMemory xmlTranslationMemory, TranslationMemoryType type, IProjectLanguageInfo projectLanguageInfo)
            : base(server)
        {
            _xmlTranslationMemory = xmlTranslationMemory;
            _type = type;
            _projectLanguageInfo = projectLanguageInfo;
        }

        /// <summary>
        /// Initializes a new TranslationMemory wrapper around the specified xmlTranslationMemory of type PreTranslate.
        /// </summary>
        /// <param name="server">The Server this translation memory belongs to.</param>
        /// <param name="xmlTranslationMemory">The Xml translation memory.</param>
        /// <param name="project">The Project.</param>
        internal TranslationMemory(Server server, Garletor.ProjectApi.Implementation.Xml.TranslationMemory xmlTranslationMemory, Project project)
            : base(server)
        {
            _xmlTranslationMemory = xmlTranslationMemory;
            _type = TranslationMemoryType.Project;
            // This constructor needs a Project that also implements IProjectLanguageInfo;
            // otherwise the cast throws InvalidCastException.
            _projectLanguageInfo = (IProjectLanguageInfo)project;
            _project = project;
        }

        #region ITranslationMemory Members

        /// <summary>
        /// Gets the source language.
        /// </summary>
        /// <value>The source language.</value>
        public Language SourceLanguage
        {
            get
            {
                return _projectLanguageInfo.SourceLanguage;
            }
        }

        /// <summary>
        /// Gets the target languages.
        /// </summary>
        /// <value>The target languages.</value>
        public Language[] TargetLanguages
        {
            get
            {
                List<Language> languages = new List<Language>();

                // Only target languages that have at least one physical TM are reported, so this
                // can be shorter than AllTargetLanguages.
                foreach (Language language in _projectLanguageInfo.TargetLanguages)
                {
                    if (GetPhysicalTranslationMemories(language).Length > 0)
                    {
                        languages.Add(language);
                    }
                }

                return languages.ToArray();
            }
        }

        /// <summary>
        /// Gets the text fields.
        /// </summary>
        /// <value>The text fields.</value>
        public string[] TextFields
        {
            get
            {
                // Null here means no physical TM has been seen yet, which is different from an
                // empty intersection.
                List<string> stringList = null;

                foreach (IPhysicalTranslationMemory physicalTM in PhysicalTranslationMemories)
                {
                    if (stringList == null)
                    {
                        // The first physical TM seeds the list; each later one can only remove
                        // fields, so the result is the set of text fields common to every physical
                        // TM.
                        stringList = new List<string>();
                        stringList.AddRange(physicalTM.TextFields);
                    }
                    else
                    {
                        // The loop runs backwards so that RemoveAt does not shift entries that are
                        // still to be checked.
                        for (int i = stringList.Count - 1; i >= 0; i--)
                        {
                            if (Array.IndexOf(physicalTM.TextFields, stringList[i]) == -1)
                            {
                                stringList.RemoveAt(i);
                            }
                        }
                    }
                }

                // With no physical TMs at all, an empty array is returned rather than null.
                if (stringList == null)
                {
                    return new string[0];
                }

                return stringList.ToArray();
            }
        }

        /// <summary>
        /// Gets the attribute fields.
        /// </summary>
        /// <value>The attribute fields.</value>
        public IAttributeField[] Attributes
        {
            get
            {
                // Builds the intersection of attribute names, and for each name the intersection
                // of its values, across all physical TMs, kept sorted by name.
                SortedList<string, List<string>> sortedList = null;

                foreach (IPhysicalTranslationMemory physicalTM in PhysicalTranslationMemories)
                {
                    if (sortedList == null)
                    {
                        sortedList = new SortedList<string, List<string>>();

                        // Not optimized.
                        foreach (IAttributeField attributeField in physicalTM.Attributes)
                        {
                            // SortedList.Add throws ArgumentException if the first physical TM
                            // lists the same attribute name twice.
                            sortedList.Add(attributeField.Name, new List<string>(attributeField.Values));
                        }
                    }
                    else
                    {
                        // The loop runs backwards because entries at index i can be removed inside
                        // it.
                        for (int i = sortedList.Count - 1; i >= 0; i--)
                        {
                            string s = sortedList.Keys[i];

                            IAttributeField attributeField1 = null;

                            foreach (IAttributeField attributeField in physicalTM.Attributes)
                            {
                                if (attributeField.Name == s)
                                {
                                    attributeField1 = attributeField;
                                    break;
                                }
                            }

                            if (attributeField1 == null)
                            {
                                sortedList.RemoveAt(i);
                            }
                            else
                            {
                                // For example, values {A,B,C} intersected with {B,C,D} leave
                                // {B,C}; if nothing is left, the whole attribute is dropped.
                                for (int j = sortedList[s].Count - 1; j >= 0; j--)
                                {
                                    if (Array.IndexOf(attributeField1.Values, sortedList[s][j]) == -1)
                                    {
                                        sortedList[s].RemoveAt(j);

                                        if (sortedList[s].Count == 0)
                                        {
                                            sortedList.RemoveAt(i);
                                            // After the key is removed, sortedList[s] would throw,
                                            // so the inner loop must stop here.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (sortedList != null)
                {
                    IAttributeField[] attributeFields = new IAttributeField[sortedList.Count];

                    for (int i = 0; i < attributeFields.Length; i++)
                    {
                        string s = sortedList.Keys[i];

                        attributeFields[i] = Factory.CreateAttributeField(s, sortedList[s].ToArray());
                    }

                    return attributeFields;
                }

                return new IAttributeField[0];
            }
        }

        /// <summary>
        /// Returns the physical translation memories for the given target language.  This array will be empty
        /// if there are no physical translation memories for the given target language.
        /// </summary>
        /// <param name="targetLanguage">The target language.</param>
        /// <returns>The physical translation memories.</returns>
        public IPhysicalTranslationMemory[] GetPhysicalTranslationMemories(Language targetLanguage)
        {
            // An unknown target language throws instead of returning an empty array; only a known
            // language with no TMs yields an empty array.
            if (!IsTargetLanguage(targetLanguage))
            {
                throw new InvalidTranslationMemoryLanguageException(ErrorMessages.TranslationMemory_InvalidTargetLanguage);
            }

            List<IPhysicalTranslationMemory> physicalTMs = new List<IPhysicalTranslationMemory>();

            foreach (PhysicalTranslationMemory physicalTM in PhysicalTranslationMemories)
            {
                // The match here uses Equals, while IsTargetLanguage compares by Lcid.
                if (physicalTM.TargetLanguage.Equals(targetLanguage))
                {
                    physicalTMs.Add(physicalTM);
                }
            }

            return physicalTMs.ToArray();
        }

        /// <summary>
        /// Adds a physical translation memory to this translation memory.
        /// </summary>
        /// <param name="tmFilePath">The file path of the physical translation memory.</param>
        /// <param name="targetLanguage">The target language of the physical translation memory.</param>
        /// <param name="index">The target language specific index at which to insert the physical translation memory.</param>
        /// <returns>The physical object of the translation memory that will be attached.</returns>
        public IPhysicalTranslationMemory AddPhysicalTranslationMemory(string tmFilePath, Language targetLanguage, int index)
        {
            // Paths are stored relative to the project only when this TM belongs to a project.
            if (ProjectImpl != null)
            {
                tmFilePath = ProjectImpl.MakeRelativePath(tmFilePath);
            }

            PhysicalTranslationMemory physicalTranslationMemory = Factory.CreatePhysicalTranslationMemory(this, tmFilePath, targetLanguage, true);

            // The language reported by the created physical TM replaces the caller's argument for
            // all the checks that follow.
            targetLanguage = physicalTranslationMemory.TargetLanguage;

            CheckAddPhysicalTranslationMemory(targetLanguage);

            // The index argument counts only the TMs of this target language; it is mapped to a
            // position in the combined list.
            int globalIndex = GetGlobalPhysicalTranslationMemoryIndex(targetLanguage, index);

            // The Xml list and the object list are kept in the same order and length, so both get
            // an insert at the same global index.
            XmlTranslationMemory.PhysicalTranslationMemories.Insert(globalIndex, physicalTranslationMemory.XmlPhysicalTranslationMemory);
            PhysicalTranslationMemories.Insert(globalIndex, physicalTranslationMemory);

            return physicalTranslationMemory;
        }

        /// <summary>
        /// Adds a remote translation memory to this translation memory.
        /// </summary>
        /// <param name="translationMemoryServer">The server this TM belongs to.</param>
        /// <param name="tmName">The name of the TM.</param>
        /// <param name="targetLanguage">The target language of the physical translation memory.</param>
        /// <param name="index">The target language specific index at which to insert the physical translation memory.</param>
        /// <returns>The physical object of the translation memory that will be attached.</returns>
        public IPhysicalTranslationMemory AddPhysicalTranslationMemory(ITranslationMemoryServer translationMemoryServer, string tmName, Language targetLanguage, int index)
        {
            return AddPhysicalTranslationMemory(translationMemoryServer, tmName, targetLanguage, index, true);
        }

        /// <summary>
        /// Adds a remote translation memory to this translation memory.
        /// </summary>
        /// <param name="translationMemoryServer">The server this TM belongs to.</param>
        /// <param name="tmName">The name of the TM.</param>
        /// <param name="targetLanguage">The target language of the physical translation memory.</param>
        /// <param name="index">The target language specific index at which to insert the physical translation memory.</param>
        /// <param name="load">Whether or not to load the translation memory.</param>
        /// <returns>The physical object of the translation memory that will be attached.</returns>
        internal IPhysicalTranslationMemory AddPhysicalTranslationMemory(ITranslationMemoryServer translationMemoryServer, string tmName, Language targetLanguage, int index, bool load)
        {
            // Unlike the file-path overload, this checks the caller's target language before the
            // physical TM is created.
            CheckAddPhysicalTranslationMemory(targetLanguage);

            PhysicalTranslationMemory physicalTranslationMemory = Factory.CreatePhysicalTranslationMemory(this, (TranslationMemoryServer)translationMemoryServer, tmName, targetLanguage, load);

            int globalIndex = GetGlobalPhysicalTranslationMemoryIndex(targetLanguage, index);

            XmlTranslationMemory.PhysicalTranslationMemories.Insert(globalIndex, physicalTranslationMemory.XmlPhysicalTranslationMemory);
            PhysicalTranslationMemories.Insert(globalIndex, physicalTranslationMemory);

            return physicalTranslationMemory;
        }

        /// <summary>
        /// Attaches an existing physical translation memory to this translation memory.
        /// This method throws a PhysicalTranslationMemoryLoadException if the physical translation
        /// memory cannot be loaded.  This can happen when it is a remote TM and the server is not 
        /// available or a file-based TM and the file cannot be found.
        /// In addition, a ProjectApiException is thrown if the physical TM has a source language that
        /// is different than the source language of this translation memory or target language that is not
        /// a target language of this translation memory. Further, a ProjectApiException is thrown if this
        /// TM is read only.
        /// </summary>
        /// <param name="physicalTranslationMemory">The existing physical translation memory.</param>
        /// <param name="index">The target language specific index at which to insert the physical translation memory.</param>
        public void AddPhysicalTranslationMemory(IPhysicalTranslationMemory physicalTranslationMemory, int index)
        {
            PhysicalTranslationMemory physicalTranslationMemoryImpl = (PhysicalTranslationMemory)physicalTranslationMemory;

            // A physical TM can belong to only one translation memory.
            if (physicalTranslationMemoryImpl.TranslationMemory != null)
            {
                throw new ProjectApiException(ErrorMessages.TranslationMemory_PhysicalTranslationMemoryAlreadyHasParent);
            }

            Language targetLanguage = physicalTranslationMemoryImpl.TargetLanguage;

            CheckAddPhysicalTranslationMemory(targetLanguage);

            CheckPhysicalTranslationMemoryLanguages(physicalTranslationMemoryImpl);

            // The parent is set before loading; if loading throws, the parent stays set but the TM
            // is not added to either list.
            physicalTranslationMemoryImpl.SetParentTranslationMemory(this);
            physicalTranslationMemoryImpl.EnsureTranslationMemoryLoaded();

            int globalIndex = GetGlobalPhysicalTranslationMemoryIndex(targetLanguage, index);

            XmlTranslationMemory.PhysicalTranslationMemories.Insert(globalIndex, physicalTranslationMemoryImpl.XmlPhysicalTranslationMemory);
            PhysicalTranslationMemories.Insert(globalIndex, physicalTranslationMemoryImpl);
        }

        /// <summary>
        /// Checks a physical translation memory to make sure its languages are the same as the ones in the project.
        /// </summary>
        /// <param name="physicalTranslationMemory">The physical translation memory.</param>
        private void CheckPhysicalTranslationMemoryLanguages(PhysicalTranslationMemory physicalTranslationMemory)
        {
            Language sourceLanguage = physicalTranslationMemory.SourceLanguage;

            // Languages are compared by Lcid only.
            if (sourceLanguage.Lcid != SourceLanguage.Lcid)
            {
                throw new InvalidTranslationMemoryLanguageException(ErrorMessages.TranslationMemory_InvalidSourceLanguage)
                {
                    IsSource = true
                };
            }

            if (!IsTargetLanguage(physicalTranslationMemory.TargetLanguage))
            {
                throw new InvalidTranslationMemoryLanguageException(ErrorMessages.TranslationMemory_InvalidTargetLanguage);
            }
        }

        /// <summary>
        /// Returns whether a language is a valid target language for the project.
        /// </summary>
        /// <param name="l">The language.</param>
        /// <returns>Whether it is a valid target language.</returns>
        private bool IsTargetLanguage(Language l)
        {
            foreach (Language targetLanguage in AllTargetLanguages)
            {
                if (targetLanguage.Lcid == l.Lcid)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds a physical translation memory to this translation memory.
        /// </summary>
        /// <param name="tmFilePath">The file path of the physical translation memory.</param>
        /// <param name="targetLanguage">The target language of the physical translation memory.</param>
        /// <returns>The physical object of the translation memory that will be attached.</returns>
        public IPhysicalTranslationMemory AddPhysicalTranslationMemory(string tmFilePath, Language targetLanguage)
        {
            // Int32.MaxValue means append: the index search never reaches it, so the insert goes
            // at the end of the list.
            return AddPhysicalTranslationMemory(tmFilePath, targetLanguage, Int32.MaxValue);
        }

        /// <summary>
        /// Adds a remote translation memory to this translation memory.
        /// </summary>
        /// <param name="translationMemoryServer">The server this TM belongs to.</param>
        /// <param name="tmName">The name of the TM.</param>
        /// <param name="targetLanguage">The target language of the physical translation memory.</param>
        /// <returns>The physical object of the translation memory that will be attached.</returns>
        public IPhysicalTranslationMemory AddPhysicalTranslationMemory(ITranslationMemoryServer translationMemoryServer, string tmName, Language targetLanguage)
        {
            return AddPhysicalTranslationMemory(translationMemoryServer, tmName, targetLanguage, Int32.MaxValue);
        }

        /// <summary>
        /// Adds a remote translation memory to this translation memory.
        /// </summary>
        /// <param name="translationMemoryServer">The server this TM belongs to.</param>
        /// <param name="tmName">The name of the TM.</param>
        /// <param name="targetLanguage">The target language of the physical translation memory.</param>
        /// <param name="load">Whether or not to load the translation memory.</param>
        /// <returns>The physical object of the translation memory that will be attached.</returns>
        internal IPhysicalTranslationMemory AddPhysicalTranslationMemory(ITranslationMemoryServer translationMemoryServer, string tmName, Language targetLanguage, bool load)
        {
            return AddPhysicalTranslationMemory(translationMemoryServer, tmName, targetLanguage, Int32.MaxValue, load);
        }

        /// <summary>
        /// Attaches an existing physical translation memory to this translation memory.
        /// This method throws a PhysicalTranslationMemoryLoadException if the physical translation
        /// memory cannot be loaded.  This can happen when it is a remote TM and the server is not 
        /// available or a file-based TM and the file cannot be found.
        /// In addition, a ProjectApiException is thrown if the physical TM has a source language that
        /// is different than the source language of this translation memory or target language that is not
        /// a target language of this translation memory. Further, a ProjectApiException is thrown if this
        /// TM is read only.
        /// </summary>
        /// <param name="physicalTranslationMemory">The existing physical translation memory.</param>
        public void AddPhysicalTranslationMemory(IPhysicalTranslationMemory physicalTranslationMemory)
        {
            AddPhysicalTranslationMemory(physicalTranslationMemory, Int32.MaxValue);
        }

        /// <summary>
        /// Removes a physical translation memory from this translation memory.
        /// </summary>
        /// <param name="physicalTranslationMemory">The physical translation memory.</param>
        public void RemovePhysicalTranslationMemory(IPhysicalTranslationMemory physicalTranslationMemory)
        {
            // Removing from the object list and the Xml list separately keeps both lists matched.
            PhysicalTranslationMemory physicalTranslationMemoryImpl = (PhysicalTranslationMemory)physicalTranslationMemory;

            physicalTranslationMemoryImpl.SetParentTranslationMemory(null);
            PhysicalTranslationMemories.Remove(physicalTranslationMemoryImpl);
            XmlTranslationMemory.PhysicalTranslationMemories.Remove(physicalTranslationMemoryImpl.XmlPhysicalTranslationMemory);
        }

        /// <summary>
        /// Checks whether it is okay to add a physical tm for the specified target language.
        /// </summary>
        /// <param name="targetLanguage">The target language.</param>
        private void CheckAddPhysicalTranslationMemory(Language targetLanguage)
        {
            // Read-only TMs refuse every addition; Master and Project types allow only one
            // physical TM for each target language; other types allow any number.
            if (_type == TranslationMemoryType.ReadOnly)
            {
                throw new ProjectApiException("This translation memory is read-only.");
            }
            else if (_type == TranslationMemoryType.Master && GetPhysicalTranslationMemories(targetLanguage).Length > 0)
            {
                throw new ProjectApiException("A master translation memory can only have one physical translation memory for each target language.");
            }
            else if (_type == TranslationMemoryType.Project && GetPhysicalTranslationMemories(targetLanguage).Length > 0)
            {
                throw new ProjectApiException("A project translation memory can only have one physical translation memory for each target language.");
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Gets the internal Xml TranslationMemory implementation.
        /// </summary>
        /// <value>The Xml translation memory.</value>
        internal Garletor.ProjectApi.Implementation.Xml.TranslationMemory XmlTranslationMemory
        {
            get
            {
                return _xmlTranslationMemory;
            }
        }

        /// <summary>
        /// Gets the lazy-loaded physical translation memories.
        /// </summary>
        /// <value>The physical translation memories.</value>
        internal List<PhysicalTranslationMemory> PhysicalTranslationMemories
        {
            get
            {
                // Built once from the Xml on first access; after that, both lists must be updated
                // together to stay in step.
                if (_lazyPhysicalTranslationMemories == null)
                {
                    _lazyPhysicalTranslationMemories = new List<PhysicalTranslationMemory>();

                    foreach (Xml.PhysicalTranslationMemory xmlPhysicalTranslationMemory in _xmlTranslationMemory.PhysicalTranslationMemories)
                    {
                        _lazyPhysicalTranslationMemories.Add(Factory.CreatePhysicalTranslationMemory(this, xmlPhysicalTranslationMemory));
                    }
                }

                return _lazyPhysicalTranslationMemories;
            }
        }

        /// <summary>
        /// Gets the index of a physical translation memory in the physical translation memories list globally.
        /// </summary>
        /// <param name="targetLanguage">The target language.</param>
        /// <param name="targetLanguageSpecificIndex">The target language specific index.</param>
        /// <returns>The index of the physical translation memory in the physical translation memories list globally.</returns>
        internal int GetGlobalPhysicalTranslationMemoryIndex(Language targetLanguage, int targetLanguageSpecificIndex)
        {
            if (!IsTargetLanguage(targetLanguage))
            {
                throw new InvalidTranslationMemoryLanguageException(ErrorMessages.TranslationMemory_InvalidTargetLanguage);
            }

            int globalIndex = 0;
            int localIndex = 0;

            foreach (PhysicalTranslationMemory physicalTranslationMemory in PhysicalTranslationMemories)
            {
                if (localIndex == targetLanguageSpecificIndex)
                {
                    break;
                }
                if (physicalTranslationMemory.TargetLanguage.Equals(targetLanguage))
                {
                    localIndex++;
                }

                globalIndex++;
            }

            return globalIndex;
        }

        /// <summary>
        /// Removes all the physical translation memories for the given target language.
        /// </summary>
        /// <param name="targetLanguage">The target language.</param>
        internal void RemovePhysicalTranslationMemoriesForTargetLanguage(Language targetLanguage)
        {
            // The object list and the matching Xml entries are both changed here.
            int i = 0;

            while (i < PhysicalTranslationMemories.Count)
            {
                // i is advanced only when nothing is removed, because removing shifts the next
                // item down to i.
                if (PhysicalTranslationMemories[i].TargetLanguage.Equals(targetLanguage))
                {
                    RemovePhysicalTranslationMemory(PhysicalTranslationMemories[i]);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Gets a copy of the xml translation memory.  This is used in the project merge.
        /// </summary>
        /// <returns>A copy of the xml translation memory.</returns>
        internal Garletor.ProjectApi.Implementation.Xml.TranslationMemory GetXmlTranslationMemoryCopy()
        {
            // Used when merging projects, so the result is a separate copy of the Xml.
            return _xmlTranslationMemory.Copy();
        }

        /// <summary>
        /// Gets the all target languages.
        /// </summary>
        /// <value>The all target languages.</value>
        internal Language[] AllTargetLanguages
        {
            get
            {
                return _projectLanguageInfo.TargetLanguages;
            }
        }

        /// <summary>
        /// Gets the project.
        /// </summary>
        /// <value>The project.</value>
        internal Project ProjectImpl
        {
            get
            {
                return _project;
            }
        }

        #endregion
    }
}
