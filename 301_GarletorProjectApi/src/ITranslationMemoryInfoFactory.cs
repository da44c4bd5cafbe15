/*
 * Declares creation of translation memory info from a translation provider uri.
 */
using System;

namespace Garletor.ProjectApi
{
	public interface ITranslationMemoryInfoFactory
	{
		ITranslationMemoryInfo Create(Uri translationProvideUri);
	}
}
