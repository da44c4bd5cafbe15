using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// A language resources template on the server: the language resources (variables, abbreviations,
    /// segmentation rules, recognizer settings ...) that memories using it share.
    /// </summary>
    public class LanguageResourceTemplateEntity : ResourceBaseEntity
    {
        private string _name;
        private string _description;
        private bool? _isTmSpecific;
        private string _recognizers;
        private string _wordCountFlags;
        private string _tokenizerFlags;

        public string Name
        {
            get => _name;
            set
            {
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

        /// <summary>
        /// True for the template that belongs to one memory only.
        /// </summary>
        public bool? IsTmSpecific
        {
            get => _isTmSpecific;
            set
            {
                if (_isTmSpecific == value)
                {
                    return;
                }
                _isTmSpecific = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// The recognizers, as the server names their flags.
        /// </summary>
        public string Recognizers
        {
            get => _recognizers;
            set
            {
                if (_recognizers == value)
                {
                    return;
                }
                _recognizers = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// The word count flags, as the server names them.
        /// </summary>
        public string WordCountFlags
        {
            get => _wordCountFlags;
            set
            {
                if (_wordCountFlags == value)
                {
                    return;
                }
                _wordCountFlags = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// The tokenizer flags, as the server names them.
        /// </summary>
        public string TokenizerFlags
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

        /// <summary>
        /// Replacing the collection or changing its items does not mark the entity dirty.
        /// </summary>
        public ItemCollection<LanguageResourceEntity> LanguageResources { get; set; }
    }
}
