/*
 * Rewrites each theme part of the target package through TargetFileWriter. Every entity passes
 * through unchanged, except the script font tags inside a major or minor font, which
 * FontMappingService maps to the target language first. Each distinct theme path gets its own
 * route and dispatcher configuration. The route receives its MarkupWriter through a callback
 * passed to WriteTargetFile, and Handle writes through it. The route buffers the script font tags
 * and writes them back, mapped, as soon as any other entity arrives.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    /// <summary>
    /// Writes the theme parts of the target package: each is written as read, with the fonts of
    /// its font scheme (a:majorFont, a:minorFont) mapped to the target language by the font
    /// mapping rules.
    /// </summary>
    internal class ThemeWriterService
    {
        private readonly ThemeWriterContext _themeWriterContext;
        private readonly TargetFileWriter _targetFileWriter;
        private readonly FontMappingService _fontMappingService;

        public ThemeWriterService(ThemeWriterContext themeWriterContext, TargetFileWriter targetFileWriter, FontMappingService fontMappingService)
        {
            _themeWriterContext = themeWriterContext;
            _targetFileWriter = targetFileWriter;
            _fontMappingService = fontMappingService;
        }

        public void ProcessThemeFiles(WriterInformation writerInformation)
        {
            // Distinct stops a part that is listed twice from being written twice. A new route for
            // each part keeps one part's buffered fonts and scheme flag from carrying over into
            // the next part.
            foreach (var relativeThemePath in _themeWriterContext.RelativeThemePaths.Distinct())
            {
                var themeFontsRoute = new ThemeFontsWriterRoute(_fontMappingService);
                _targetFileWriter.WriteTargetFile(writerInformation,
                    archivePath => Path.Combine(archivePath, relativeThemePath),
                    new ThemeWriterConfiguration(themeFontsRoute),
                    markupWriter => themeFontsRoute.MarkupWriter = markupWriter);
            }
        }

        private class ThemeWriterConfiguration : IDispatcherConfiguration
        {
            private readonly ThemeFontsWriterRoute _themeFontsWriterRoute;

            public ThemeWriterConfiguration(ThemeFontsWriterRoute themeFontsWriterRoute)
            {
                _themeFontsWriterRoute = themeFontsWriterRoute;
            }

            public void Configure(IDispatcher dispatcher)
            {
                dispatcher.RegisterRoute(_themeFontsWriterRoute);
            }
        }

        /// <summary>
        /// Writes every entity of the part; the script fonts (a:latin, a:ea, a:cs) of a major or
        /// minor font are held back until all three are read, mapped together and then written.
        /// </summary>
        private class ThemeFontsWriterRoute : IRoute<Entity>
        {
            private readonly FontMappingService _fontMappingService;
            private readonly List<Entity> _scriptFonts = new List<Entity>();
            private bool _isInFontScheme;

            public ThemeFontsWriterRoute(FontMappingService fontMappingService)
            {
                _fontMappingService = fontMappingService;
            }

            public Infrastructure.MarkupWriter.MarkupWriter MarkupWriter { private get; set; }

            public bool CanHandle(Entity entity)
            {
                return true;
            }

            public void Handle(Entity entity)
            {
                // Only empty latin, ea and cs tags are held back, and only while inside an open
                // majorFont or minorFont. A script font anywhere else, or one that is not an empty
                // tag, is written at once.
                if (_isInFontScheme && IsScriptFont(entity))
                {
                    _scriptFonts.Add(entity);
                    return;
                }

                // Any other entity, including the closing majorFont or minorFont tag, first
                // flushes the buffered fonts. This writes them before that entity, so document
                // order is kept.
                WriteScriptFonts();
                if (entity.LocalNameIs("majorFont") || entity.LocalNameIs("minorFont"))
                {
                    // A start tag turns buffering on, and the matching end tag turns it off.
                    _isInFontScheme = entity.IsStartTag();
                }

                MarkupWriter.Write(entity.ToString());
            }

            private static bool IsScriptFont(Entity entity)
            {
                return entity.IsEmptyTag() && (entity.LocalNameIs("latin") || entity.LocalNameIs("ea") || entity.LocalNameIs("cs"));
            }

            private void WriteScriptFonts()
            {
                if (_scriptFonts.Count == 0)
                {
                    return;
                }

                // If a font kind appears more than once, only its first tag is used and the others
                // are dropped. All three kinds are handed to UpdateFontMapping together as one
                // DrawingFont.
                var drawingFont = new DrawingFont
                {
                    LatinFontTypeEntity = _scriptFonts.FirstOrDefault(font => font.LocalNameIs("latin")),
                    EastAsianFontTypeEntity = _scriptFonts.FirstOrDefault(font => font.LocalNameIs("ea")),
                    ComplexScriptFontTypeEntity = _scriptFonts.FirstOrDefault(font => font.LocalNameIs("cs"))
                };
                _fontMappingService.UpdateFontMapping(drawingFont);
                // The mapped tags are written in latin, ea, cs order, whatever order they were
                // read in, and any missing kind is skipped. Clearing the buffer afterwards makes
                // the next flush do nothing until new fonts arrive.
                foreach (var font in new[] { drawingFont.LatinFontTypeEntity, drawingFont.EastAsianFontTypeEntity, drawingFont.ComplexScriptFontTypeEntity })
                {
                    if (font != null)
                    {
                        MarkupWriter.Write(font.ToString());
                    }
                }

                _scriptFonts.Clear();
            }
        }
    }
}
