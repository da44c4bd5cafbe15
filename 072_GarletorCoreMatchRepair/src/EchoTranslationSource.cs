/*
 * Proposes the source tokens themselves as their own translation, acting as a translation source
 * named "Echo". GetTranslations always returns exactly one proposal that spans the whole input,
 * holds a duplicate of each token in order, and carries this source's details and a fixed
 * confidence.
 */
using Garletor.LanguagePlatform.Core.Tokenization;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.FineGrainedAlignment.Core;
using Garletor.Core.MatchRepair.Core;
using System;

namespace Garletor.Core.MatchRepair
{
    public class EchoTranslationSource: ITranslationSource
    {
        private readonly TranslationSourceDetails _details;

        public EchoTranslationSource()
        {
            _details=new TranslationSourceDetails();
            _details.Name = "Echo";
            _details.Type = TranslationSourceType.Echo;
        }

        TranslationSourceDetails ITranslationSource.Details
        {
            get
            {
                return _details;
            }
        }

        public List<TranslationSourceProposal> GetTranslations(List<Token> sourceTokens, TranslationPurpose purpose, bool completeTranslationsOnly)
        {
            List<TranslationSourceProposal> results = new List<TranslationSourceProposal>();
            TranslationSourceProposal item = new TranslationSourceProposal();           
            // The span starts at 0 and covers every token, so an empty list yields a zero-length
            // span and an empty translation.
            item.SourceTokenSpan = new LiftSpan(0, (short)sourceTokens.Count);
            item.Translation = new List<Token>();
            foreach (var par in sourceTokens)
            {
                // Tokens are added in source order; purpose and completeTranslationsOnly do not
                // affect the result.
                item.Translation.Add(par.Duplicate() as Token);
            }
            // Every proposal from this source gets the same confidence of 0.2, whatever the input.
            item.Confidence = .2;
            item.Details = _details;
            results.Add(item);
            return results;
        }
    }
}
