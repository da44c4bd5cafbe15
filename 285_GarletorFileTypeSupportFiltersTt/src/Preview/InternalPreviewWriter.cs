/*
 * Writes a preview of a bilingual document as an HTML file at the output path given by the native
 * output settings. SetOutputProperties must run first so that SetFileProperties can open a
 * StreamWriter at NativeFileProperties.OutputFilePath and write the HTML head and opening body.
 * Each paragraph unit is then turned into text by an InternalPreviewTextExtractor and written on
 * its own line. FileComplete closes the body and html elements, and Complete flushes and closes
 * the file.
 */
using System.IO;
using System.Web;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Preview
{
	public class InternalPreviewWriter : AbstractBilingualFileTypeComponent, IBilingualWriter, INativeOutputSettingsAware
	{
		/// <summary>
		/// This writer is opened in SetFileProperties and stays open until Complete closes it, and
		/// every write method expects it to be non-null.
		/// </summary>
		private StreamWriter _previewWriter;
		private InternalPreviewTextExtractor _internalExtractor;

		protected IDocumentProperties DocProperties;
		protected INativeOutputFileProperties NativeFileProperties;

		public void Initialize(IDocumentProperties documentInfo)
		{
			DocProperties = documentInfo;
		}

		/// <summary>
		/// This reads NativeFileProperties, so calling it before SetOutputProperties leaves that
		/// field null and the writer cannot be created. The fileInfo argument is not used.
		/// </summary>
		public virtual void SetFileProperties(IFileProperties fileInfo)
		{
			_previewWriter = new StreamWriter(NativeFileProperties.OutputFilePath);
			_internalExtractor = new InternalPreviewTextExtractor(NativeFileProperties.ContentRestriction);
			AddHeader(_previewWriter);
		}

		public void FileComplete()
		{
			AddFooter(_previewWriter);
		}

		/// <summary>
		/// Flushing before Close pushes any buffered output to the file. After this the writer
		/// cannot be written to.
		/// </summary>
		public void Complete()
		{
			_previewWriter.Flush();
			_previewWriter.Close();
		}

		/// <summary>
		/// The extractor, built with the output's content restriction, produces the text for the
		/// unit. WriteLine puts each unit's output on its own line between the header and the
		/// footer.
		/// </summary>
		public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			var converted = _internalExtractor.GetPlainText(paragraphUnit);
			_previewWriter.WriteLine(converted);
		}

		#region IDisposable Members
		/// <summary>
		/// This only drops references and does not close the file, so Complete is what releases the
		/// underlying stream.
		/// </summary>
		public new void Dispose()
		{
			_previewWriter = null;
			_internalExtractor = null;
			DocProperties = null;
			NativeFileProperties = null;
		}
		#endregion

		#region INativeOutputSettingsAware Members

		public void SetOutputProperties(INativeOutputFileProperties properties)
		{
			NativeFileProperties = properties;
		}

		public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
		{
			//NOTE: We won't be changing the proposed output file info from here, so don't implement!
		}
		#endregion

		/// <summary>
		/// The header sets a UTF-8 content type and styles for active and normal segment elements
		/// and placeholder spans. Its script lets the Partial and Full buttons call
		/// changePlacehoderView, which shows the elements with one class (med or long) and hides
		/// those with the other. getElementsWithClass matches a class only as a whole entry of the
		/// space-separated className. The body is left open for the paragraph lines.
		/// </summary>
		private void AddHeader(StreamWriter streamWriter)
		{
			streamWriter.WriteLine(@"<!DOCTYPE HTML PUBLIC \""-//W3C//DTD HTML 4.01 Transitional//EN\"">
                <html>
                    <head>
                        <meta http-equiv=""content-type"" content=""text/html; charset=utf-8"">
                        <title>Preview</title>
                        <style type=""text/css"">
                           body{color:grey; font-size:10pt;font-family: @Arial Unicode MS; margin: 40px 10px;}
                            span{color:black;cursor: hand;}         							                            
                            .activesegment{background-color: #FFF181;cursor: hand;}
                            .normal{color:black;background-color: white;cursor: hand;}
                            .pl span, .structure span{ background-color: #B256B2; padding:1px 5px; color: white; margin: 2px; border: solid 1px #FFFFFF;}
                            .structure span{ background-color: #C0C0C0; color: #000000; border: solid 1px #FFFFFF;}
                            .btn a{	background-color: #3366CB; border-color: #7AACFF #011F84 #011F84 #7AACFF;   border-radius: 4px ; border-style: solid; border-width:2px; color: #FFFFFF;  padding: 2px 5px; text-decoration: none;}
							.btn a:hover{ background-color: #4171D0;}
                            .btn a:active{ background-color: #2154C1;}
							.clear{ clear: both; float: none;}	
                            .hide{display: none; visibility: hidden;}	
                            #header { position: absolute;	top: expression(eval(document.compatMode &&document.compatMode=='CSS1Compat') ?documentElement.scrollTop : document.body.scrollTop);
                                        left: 0; z-index: 9999; background: #eee; width: 100%; margin: 0; padding: 5px; }	                            
                        </style>                        
                        <script type=""text/javascript"">                            
                            function setActiveStyle(objDivID){document.getElementById(objDivID).className = 'activesegment';}
                            function setNormalStyle(objDivID) { document.getElementById(objDivID).className = 'normal'; }
                            function getElementsWithClass(className) {
                                var children = document.getElementsByTagName('*') || document.all;
                                var i = children.length, e = [];
                                while (i--) {
                                    var classNames = children[i].className.split(' ');
                                    var j = classNames.length;
                                    while (j--) {
                                        if (classNames[j] == className) {
                                            e.push(children[i]);
                                            break;
                                        }
                                    }
                                }
                                return e;
                            }
                            function changePlacehoderView(visible, hid) {
                                var elements = getElementsWithClass(visible);
                                for (var i = 0; i < elements.length; i++) {                                    
                                    elements[i].style.display = """";
                                }
                                var elements = getElementsWithClass(hid);
                                for (var i = 0; i < elements.length; i++) {
                                    elements[i].style.display = ""none"";
                                }                                
                            }
                        </script>
                    </head>
                <body OnLoad=""document.getElementById('firstText').focus();"">
                   <div id=""header""><div class=""btn""><a href=""#"" onclick=""changePlacehoderView('med', 'long')"" id=""btn-med"">Partial</a>
						<a href=""#"" onclick=""changePlacehoderView('long', 'med')"" id=""btn-long"">Full</a></div></div>");
		}

		/// <summary>
		/// This closes the body and html elements that AddHeader left open, so it must come after
		/// every ProcessParagraphUnit call.
		/// </summary>
		private void AddFooter(StreamWriter streamWriter)
		{
			streamWriter.WriteLine(@"</body></html>");
		}
	}
}
