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
            // The two children lists are walked in step; both indexes only ever move forward.
            var choiceIndex = 0;
            var fallbackIndex = 0;

            while (choiceIndex < choiceIllustration.Children.Count && fallbackIndex < fallbackIllustration.Children.Count)
            {
                Illustration.IllustrationData choiceChild = choiceIllustration.Children[choiceIndex];
                Illustration.IllustrationData fallbackChild = fallbackIllustration.Children[fallbackIndex];

                // A choice child pairs with the fallback child whose Id equals its Name. Fallback
                // children without a match are skipped, but an unmatched choice child is never
                // skipped, so every later pair is lost, e.g. choice [A,B] against fallback [B,A]
                // pairs nothing.
                if (choiceChild.Name != fallbackChild.Id)
                {
                    fallbackIndex++;
                }
                else
                {
                    processChild(choiceChild, fallbackChild, paragraphs);

                    choiceIndex++;
                    fallbackIndex++;
                }
            }
        }

        #endregion
    }
}
