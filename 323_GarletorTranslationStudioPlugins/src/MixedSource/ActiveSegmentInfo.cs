using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Plugins.AnyTM.MixedSource
{
   /// <summary>
   /// The editor's active segment in a mixed source document: the file and segment it is, its plain source text and
   /// the source language it is written in.
   /// </summary>
   public class ActiveSegmentInfo
   {
      public string FileId { get; set; }

      public string SegmentId { get; set; }

      public string SourceText { get; set; }

      public Language SourceLanguage { get; set; }
   }
}
