/*
 * Declares what a servers dialog model exposes: one settable list of WorldServer accounts.
 */
using System.Collections.Generic;
using Garletor.TranslationStudio.Plugins.WorldServerTranslationProvider.Api;

namespace Garletor.TranslationStudio.Plugins.WorldServerTranslationProvider.UI
{
    internal interface IServersDialogModel
    {
        IList<WorldServerAccount> Accounts    { get; set; }
    }
}
