using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations
{
    /// <summary>
    /// Base class that encapsulates the common processing logic between the fallback illustration services.
    /// </summary>
    internal class BaseFallbackIllustrationService
    {
        #region Protected Methods

        protected void ProcessChildContent(Illustration.IllustrationData choiceIllustration, Illustration.IllustrationData fallbackIllustration, List<IParagraphUnit> paragraphs,
            Action<Illustration.IllustrationData, Illustration.IllustrationData, List<IParagraphUnit>> processChild)
        {
            // Each choice child is looked up among all the fallback children, whatever their order.
            var choiceIndex = 0;
            var fallbackIndex = 0;

            while (choiceIndex < choiceIllustration.Children.Count)
            {
                Illustration.IllustrationData choiceChild = choiceIllustration.Children[choiceIndex];

                // A choice child pairs with the fallback child whose Id equals its Name. A choice
                // child without a match is skipped.
                for (fallbackIndex = 0; fallbackIndex < fallbackIllustration.Children.Count; fallbackIndex++)
                {
                    Illustration.IllustrationData fallbackChild = fallbackIllustration.Children[fallbackIndex];
                    if (choiceChild.Name == fallbackChild.Id)
                    {
                        processChild(choiceChild, fallbackChild, paragraphs);
                        break;
                    }
                }

                choiceIndex++;
            }
        }

        #endregion
    }
}
