/*
 * A preview task to execute, which exposes an Exception property.
 */
using System;

namespace Garletor.TranslationStudio.Editor.Previews
{
	public interface IPreviewTask
	{
		void Execute();
		Exception Exception { get; }
	}
}
