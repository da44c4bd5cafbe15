/*
 * Extends the platform's native file parser with what the INX objects use while extracting: the
 * output wrapper they write to, the user settings, and one manager per feature, such as styles,
 * stories, bookmarks, hyperlinks, conditions and hidden text. TotalObjectCount,
 * ProcessedObjectCount and CurrentStorySize are read-write. OnProgress and the
 * ProgressSingleObject event sit beside them.
 */
using System;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Inx.Objects;
using Garletor.FileTypeSupport.Filters.Inx.Parser.FeatureHandlers;
using Garletor.FileTypeSupport.Filters.Inx.Settings;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser
{
	public interface IInxParser : INativeFileParser
	{
		event EventHandler<ProgressEventArgs> ProgressSingleObject;
		IOutputWrapper Output { get; }
		UserSettings Settings { get; }
		StyleManager StyleManager { get; }
		StoryManager StoryMananger { get; }
		BookmarkManager BookmarkManager { get; }
		SpecialTagManager SpecialTagManager { get; }
		HyperlinkManager HyperlinkManager { get; }
		XRManager XRManager { get; } 
		IndexEntryManager IndexEntryManager { get; }
		ConditionsManager ConditionsManager { get; }
		HiddenTextManager HiddenTextManager { get; }
		int TotalObjectCount { get; set; }
		int ProcessedObjectCount { get; set; }
		long CurrentStorySize { get; set; }
		void OnProgress();
	}
}
