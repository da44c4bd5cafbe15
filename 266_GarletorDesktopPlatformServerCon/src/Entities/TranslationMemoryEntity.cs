/*
 * Holds a server memory's settings, its language directions, and references to its container and
 * templates, with IsDirty telling whether a setting was changed. Each property except
 * LanguageDirections has a backing field and a setter that returns early when the new value equals
 * the stored one, and otherwise calls MarkAsDirty. Values are compared with ==, except the three
 * references, which are compared by reference. Nothing here clears IsDirty, so the flag records
 * that a setter ran with a different value, not that the current values differ from the server's:
 * setting Name from "A" to "B" and back to "A" leaves it true.
 */
using System;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// A translation memory on the server: its settings, its language directions, the container that holds it
    /// and the field and language resource templates it uses; each setter marks the entity dirty only when the
    /// value changes.
    /// </summary>
    public class TranslationMemoryEntity : ResourceBaseEntity
    {
        /// <summary>
        /// Backing fields hold the values as last set. Assigning them directly, rather than through
        /// the properties, skips MarkAsDirty.
        /// </summary>
        private string _name;
        private string _description;
        private string _copyright;
        private DateTime? _creationDate;
        /// <summary>
        /// Enum fields start at their zero value and bool fields at false, so a new entity reports
        /// those values until they are set.
        /// </summary>
        private BuiltinRecognizers _recognizers;
        private FuzzyIndexes _fuzzyIndexes;
        private TokenizerFlags _tokenizerFlags;
        private WordCountFlags? _wordCountFlags;
        private TextContextMatchType _textContextMatchType;
        private bool _usesIdContextMatching;
        private bool _usesLegacyHashes;
        private bool _isProjectTranslationMemory;
        private int? _minScoreIncrease;
        private int? _minSearchVectorLengthSourceCharIndex;
        private int? _minSearchVectorLengthSourceWordIndex;
        private int? _minSearchVectorLengthTargetCharIndex;
        private int? _minSearchVectorLengthTargetWordIndex;
        private Guid _ownerId;
        private ItemReference<ContainerEntity> _container;
        private ItemReference<FieldGroupTemplateEntity> _fieldGroupTemplate;
        private ItemReference<LanguageResourceTemplateEntity> _languageResourceTemplate;
        private DateTime? _lastRecomputeDate;
        private int? _lastRecomputeSize;

        public string Name
        {
            get => _name;
            set
            {
                // Ordinal, case-sensitive comparison: changing only the letter case of the name
                // counts as a change.
                if (_name == value)
                {
                    return;
                }
                _name = value;
                MarkAsDirty();
            }
        }

        public string Description
        {
            get => _description;
            set
            {
                if (_description == value)
                {
                    return;
                }
                _description = value;
                MarkAsDirty();
            }
        }

        public string Copyright
        {
            get => _copyright;
            set
            {
                if (_copyright == value)
                {
                    return;
                }
                _copyright = value;
                MarkAsDirty();
            }
        }

        public DateTime? CreationDate
        {
            get => _creationDate;
            set
            {
                // DateTime equality compares ticks and ignores Kind, so the same ticks given as
                // UTC instead of local time is no change and does not mark the entity dirty.
                if (_creationDate == value)
                {
                    return;
                }
                _creationDate = value;
                MarkAsDirty();
            }
        }

        public BuiltinRecognizers Recognizers
        {
            get => _recognizers;
            set
            {
                // Compared as whole enum values, so any difference in the underlying value counts
                // as a change.
                if (_recognizers == value)
                {
                    return;
                }
                _recognizers = value;
                MarkAsDirty();
            }
        }

        public FuzzyIndexes FuzzyIndexes
        {
            get => _fuzzyIndexes;
            set
            {
                if (_fuzzyIndexes == value)
                {
                    return;
                }
                _fuzzyIndexes = value;
                MarkAsDirty();
            }
        }

        public TokenizerFlags TokenizerFlags
        {
            get => _tokenizerFlags;
            set
            {
                if (_tokenizerFlags == value)
                {
                    return;
                }
                _tokenizerFlags = value;
                MarkAsDirty();
            }
        }

        public WordCountFlags? WordCountFlags
        {
            get => _wordCountFlags;
            set
            {
                // Nullable: null differs from every value, the enum's zero value included, so
                // moving between null and a set of flags marks the entity dirty.
                if (_wordCountFlags == value)
                {
                    return;
                }
                _wordCountFlags = value;
                MarkAsDirty();
            }
        }

        public TextContextMatchType TextContextMatchType
        {
            get => _textContextMatchType;
            // Not nullable, unlike WordCountFlags, so it always holds a value: the enum's zero
            // value until it is set.
            set
            {
                if (_textContextMatchType == value)
                {
                    return;
                }
                _textContextMatchType = value;
                MarkAsDirty();
            }
        }

        public bool UsesIdContextMatching
        {
            get => _usesIdContextMatching;
            set
            {
                // Defaults to false, so setting false on a new entity leaves it clean, while
                // setting true marks it dirty.
                if (_usesIdContextMatching == value)
                {
                    return;
                }
                _usesIdContextMatching = value;
                MarkAsDirty();
            }
        }

        public bool UsesLegacyHashes
        {
            get => _usesLegacyHashes;
            set
            {
                if (_usesLegacyHashes == value)
                {
                    return;
                }
                _usesLegacyHashes = value;
                MarkAsDirty();
            }
        }

        public bool IsProjectTranslationMemory
        {
            get => _isProjectTranslationMemory;
            set
            {
                if (_isProjectTranslationMemory == value)
                {
                    return;
                }
                _isProjectTranslationMemory = value;
                MarkAsDirty();
            }
        }

        public int? MinScoreIncrease
        {
            get => _minScoreIncrease;
            set
            {
                // Null differs from 0 here, so moving from null to 0 marks the entity dirty.
                if (_minScoreIncrease == value)
                {
                    return;
                }
                _minScoreIncrease = value;
                MarkAsDirty();
            }
        }

        public int? MinSearchVectorLengthSourceCharIndex
        {
            get => _minSearchVectorLengthSourceCharIndex;
            set
            {
                // Null differs from 0. The source and target, char and word variants are four
                // separate settings, each compared on its own.
                if (_minSearchVectorLengthSourceCharIndex == value)
                {
                    return;
                }
                _minSearchVectorLengthSourceCharIndex = value;
                MarkAsDirty();
            }
        }

        public int? MinSearchVectorLengthSourceWordIndex
        {
            get => _minSearchVectorLengthSourceWordIndex;
            set
            {
                if (_minSearchVectorLengthSourceWordIndex == value)
                {
                    return;
                }
                _minSearchVectorLengthSourceWordIndex = value;
                MarkAsDirty();
            }
        }

        public int? MinSearchVectorLengthTargetCharIndex
        {
            get => _minSearchVectorLengthTargetCharIndex;
            set
            {
                if (_minSearchVectorLengthTargetCharIndex == value)
                {
                    return;
                }
                _minSearchVectorLengthTargetCharIndex = value;
                MarkAsDirty();
            }
        }

        public int? MinSearchVectorLengthTargetWordIndex
        {
            get => _minSearchVectorLengthTargetWordIndex;
            set
            {
                if (_minSearchVectorLengthTargetWordIndex == value)
                {
                    return;
                }
                _minSearchVectorLengthTargetWordIndex = value;
                MarkAsDirty();
            }
        }

        public Guid OwnerId
        {
            get => _ownerId;
            set
            {
                if (_ownerId == value)
                {
                    return;
                }
                _ownerId = value;
                MarkAsDirty();
            }
        }

        public ItemReference<ContainerEntity> Container
        {
            get => _container;
            set
            {
                // Compared by reference: a new reference object naming the same container still
                // marks the entity dirty, and null to null is no change.
                if (ReferenceEquals(_container, value))
                {
                    return;
                }
                _container = value;
                MarkAsDirty();
            }
        }

        public ItemReference<FieldGroupTemplateEntity> FieldGroupTemplate
        {
            get => _fieldGroupTemplate;
            set
            {
                // Changes made to the template entity itself are not seen here. Only assigning a
                // different reference object marks this memory dirty.
                if (ReferenceEquals(_fieldGroupTemplate, value))
                {
                    return;
                }
                _fieldGroupTemplate = value;
                MarkAsDirty();
            }
        }

        public ItemReference<LanguageResourceTemplateEntity> LanguageResourceTemplate
        {
            get => _languageResourceTemplate;
            set
            {
                if (ReferenceEquals(_languageResourceTemplate, value))
                {
                    return;
                }
                _languageResourceTemplate = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// When the memory's fuzzy index statistics were last recomputed.
        /// </summary>
        public DateTime? LastRecomputeDate
        {
            get => _lastRecomputeDate;
            set
            {
                // Like CreationDate, compared by ticks, so a value copied back from a fresh server
                // read marks the entity dirty only when it differs.
                if (_lastRecomputeDate == value)
                {
                    return;
                }
                _lastRecomputeDate = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// How many units the last recomputation went through.
        /// </summary>
        public int? LastRecomputeSize
        {
            get => _lastRecomputeSize;
            set
            {
                // Null differs from 0, so a first recomputation over an empty memory, 0 after
                // null, marks the entity dirty.
                if (_lastRecomputeSize == value)
                {
                    return;
                }
                _lastRecomputeSize = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// Replacing the collection or changing its items does not mark the entity dirty.
        /// </summary>
        public ItemCollection<LanguageDirectionEntity> LanguageDirections { get; set; }
    }
}
