using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

/// <summary>
/// A bilingual document's content output: parsing hands the document's files and paragraph units, as they now
/// are, to the output handler; one file a call of ParseNext.
/// </summary>
internal class BilingualDocumentParser : IBilingualParser
{
    private readonly BilingualDocument _Document;
    private List<KeyValuePair<IFileProperties, List<IParagraphUnit>>> _Files;
    private int _NextFile;

    internal BilingualDocumentParser(BilingualDocument document)
    {
        _Document = document;
    }

    public event EventHandler<ProgressEventArgs> Progress;

    public IDocumentItemFactory ItemFactory
    {
        get { return _Document.ItemFactory; }
        set { _Document.ItemFactory = value; }
    }

    public IBilingualContentMessageReporter MessageReporter { get; set; }

    /// <summary>
    /// The document properties handed on; the document's own unless set.
    /// </summary>
    public IDocumentProperties DocumentProperties { get; set; }

    public IBilingualContentHandler Output { get; set; }

    /// <summary>
    /// Hands on the next file (the document properties first); false once the last has been handed on, and the
    /// next call starts again from the first.
    /// </summary>
    public bool ParseNext()
    {
        if (_Files == null)
        {
            _Files = new List<KeyValuePair<IFileProperties, List<IParagraphUnit>>>(_Document.Files);
            _NextFile = 0;
            Output.Initialize(DocumentProperties ?? _Document.DocumentProperties);
        }
        if (_NextFile < _Files.Count)
        {
            KeyValuePair<IFileProperties, List<IParagraphUnit>> file = _Files[_NextFile++];
            Output.SetFileProperties(file.Key);
            foreach (IParagraphUnit paragraphUnit in file.Value)
            {
                Output.ProcessParagraphUnit(paragraphUnit);
            }
            Output.FileComplete();
            OnProgress((byte)(_NextFile * 100 / _Files.Count));
        }
        if (_NextFile < _Files.Count)
        {
            return true;
        }
        Output.Complete();
        _Files = null;
        return false;
    }

    private void OnProgress(byte percent)
    {
        EventHandler<ProgressEventArgs> handler = Progress;
        if (handler != null)
        {
            handler(this, new ProgressEventArgs(percent));
        }
    }

    public void Dispose()
    {
        _Files = null;
    }
}
