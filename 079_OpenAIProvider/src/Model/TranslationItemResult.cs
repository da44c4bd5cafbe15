using System.Collections.Generic;
using System.Windows.Documents;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace OpenAI.Provider.Model
{
    /// <summary>
    /// Represents the result of a translation item.
    /// </summary>
    public class TranslationItemResult : BaseModel
    {
        /// <summary>
        /// Span is a WPF document element, so it should be created and used on the UI thread. It
        /// notifies on every set; the other properties never notify. It is held as an object, so that the
        /// result loads where WPF doesn't (Mono): only its readers need the WPF type.
        /// </summary>
        private object _span;
        public Span Span 
        { 
            get => (Span)_span; 
            set
            {
                _span = value;
                OnPropertyChanged(nameof(Span));
            }
        }
        public string Comment { get; set; }
        public MideLix.BcmLite.Segment Segment { get; set; }
        public List<Element> Elements { get; set; }
        public List<TagMapping> TagMappings { get; set; }
    }
}
