/*
 * Disposable item holding a display translation unit, a settable memory translation unit and the
 * unit's unique identifier.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	public interface ITranslationUnitItem : IDisposable
	{
		TranslationUnit DisplayTranslationUnit { get; }
		TranslationUnit MemoryTranslationUnit { get; set; }
		TranslationUnitUniqueIdentifier UniqueIdentifier { get; }
	}
}
