/*
 * Builds a standalone HTML preview page from an image file. Transform reads the input file's
 * bytes, embeds them base64-encoded in an img tag inside a body, and wraps that body in a head.
 * The head holds a generator meta tag and a script read from an embedded resource. It then closes
 * the html element and writes the whole text to the output path. The img's onload handler calls
 * resizeImage(), so the embedded script has to define that function.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

using Garletor.FileTypeSupport.Filters.Photoshop.Preview;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop
{
    class PhotoshopFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm 
    {
        public const string Id = "PhotoshopFileTypePreviewComponent";

        public override string FileTypePreviewComponentId
        {
            get { return Id; }
        }

        public override string ComponentBuilderId
        {
            get { return "Photoshop v 1.0.0.0"; }
        }

        public override GeneratorId TargetGeneratorId
        {
            get { return new GeneratorId("BcmBasedPreview"); }
        }

        public override void Transform(string inputFilePath, string outputFilePath)
        {
            // The body is built before the page is wrapped, so if reading the input file throws,
            // nothing is written to the output path.
            var contentHtml = ConstructBodyContent(inputFilePath);
            var htmlContent = ConstructHtmlContent(contentHtml);
            File.WriteAllText(outputFilePath, htmlContent);
        }

        private static string ConstructHtmlContent(string bodyContent)
        {
            // GetHeader returns a builder that already holds the opening html and the whole head
            // up to "</head>", so the body lands right after the head.
            var htmlContent = GetHeader();
            htmlContent.AppendLine(bodyContent);
            htmlContent.Append("</html>");
            return htmlContent.ToString();
        }

        private static string ConstructBodyContent(string inputFilePath)
        {
            // The whole file is loaded into memory, and base64 makes it about a third larger:
            // every 3 input bytes become 4 characters, so a 300-byte file gives 400 characters.
            string base64Src = Convert.ToBase64String(File.ReadAllBytes(inputFilePath));
            const string bodyTemplate = "<body style=\"margin: 0 !important;\"><img id=\"previewImage\" onload=\"resizeImage()\" src=\"data:image/png;base64, {0}\" /></body >";
            // {0} is the template's only brace pair, so string.Format substitutes just the base64
            // text and finds no stray format items.
            return string.Format(CultureInfo.InvariantCulture, bodyTemplate, base64Src);
        }

        private static StringBuilder GetHeader()
        {
            var fileGeneratorMetaTag = "<meta name =\"generator\" content=\"" + AssemblyNameAndVersionProvider.GetAsString() + "\">";
            var htmlContent = new StringBuilder();
            var script = ReadScriptContent();
            htmlContent.AppendLine("<html>")
                .AppendLine("<head>")
                .AppendLine(fileGeneratorMetaTag)
                .AppendLine("<script type=\"text/javascript\" language=\"javascript\">")
                .AppendLine(script)
                .AppendLine("</script>")
                .AppendLine("</head>");
            return htmlContent;
        }

        private static string ReadScriptContent()
        {
            // The name must match the manifest resource name exactly, and
            // GetManifestResourceStream returns null when no resource has that name, which the
            // next lines turn into an exception.
            var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Garletor.FileTypeSupport.Filters.Photoshop.Preview.Resources.script.js");
            if (stream == null)
            {
                throw new ArgumentException("Embedded resource not found.");
            }
            // Disposing the StreamReader also disposes the resource stream it wraps.
            using (var sr = new StreamReader(stream))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
