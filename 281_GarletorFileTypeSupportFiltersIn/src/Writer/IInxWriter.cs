/*
 * What the INX objects see of the writer: the style, font mapping and settings objects, the
 * content, URL, style and index entry updaters, and the metadata kept from parsing. Write takes
 * the text to emit, and IsAidProcessed asks about one aid id. SetCustomWriter takes a
 * StreamWriter, and UnSetCustomWriter takes no argument.
 */
using System.IO;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Settings;
using Garletor.FileTypeSupport.Filters.Inx.Writer.FeatureHandlers;
using Garletor.FileTypeSupport.Filters.Inx.Writer.Merger;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer
{
	public interface IInxWriter
    {
		StyleManager StyleManager { get; }
		ContentMerger ContentMerger { get; }
		UrlUpdater UrlUpdater { get; }
		StyleUpdater StyleUpdater { get; }
		IMetaDataContainer ParserMetadata { get; }
		IndexEntryUpdater IndexEntryUpdater { get; }
		FontMappingManager FontMappingManager { get; }
		UserSettings Settings { get; }
        void Write(string content);
        bool IsAidProcessed(string aidId);

        void SetCustomWriter(StreamWriter writer);

        void UnSetCustomWriter();
	}
}
