/*
 * Declares conversion of one bilingual-API paragraph into a MideLix.BcmLite paragraph for the
 * given MideLix.BcmLite file.
 */
using Garletor.LanguagePlatform.Core;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System;

namespace Garletor.ProjectApi
{
	public interface ISdlxliffToBcmLite
	{
		MideLix.BcmLite.Paragraph Convert(
			IParagraph sdlxliffParagraph,
			MideLix.BcmLite.File file);
	}
}
