/*
 * Defines three RSS feed kinds, with default underlying values zero to two.
 */
namespace Garletor.TranslationStudio.UI.Start.Settings
{
    public enum RssFeedType { Freelance, LSP, Corporations };
}
