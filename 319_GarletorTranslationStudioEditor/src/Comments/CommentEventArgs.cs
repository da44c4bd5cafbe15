/*
 * Declares the handler signature for comment events, which carry a CommentEventArgs payload.
 */
using Garletor.Core.LanguageProcessing.Tokenization.TextUnits;
using Garletor.Desktop.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.Editor.Comments
{
    public delegate void CommentEventHandler(object sender, CommentEventArgs e);
}
