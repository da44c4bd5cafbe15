// Part of the Aspose.Diagram stand-in (no such type in the real library): reads a Visio XML package into the
// object model and writes it back. Each model object read from the package registers how it is written back,
// so a saved package holds the parts as they were read with the callers' changes: page and master names,
// shape text (its runs, property markers and fields), character languages, user cells, hyperlinks, screen
// tips, comments (with those added and their authors), rows of character properties added to shapes, the
// document language, the document properties and the headers and footers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Aspose.Diagram
{
    /// <summary>
    /// Keeps every entry of the package in memory in its read order and parses a part only when
    /// first asked for; Save writes each parsed part from its XML and every other entry byte for
    /// byte. Load queues the writers that carry the callers' changes back, and Save runs them
    /// before writing, so only what those writers cover reaches the file. Objects the callers
    /// remove stay in the file, and pages, shapes, masters, styles, fonts, user rows, hyperlinks
    /// and fields they add are not written (comments, authors and Character rows excepted), unlike
    /// Aspose.Diagram, which saves its whole object model.
    /// </summary>
    internal class VisioPackage
    {
        private static readonly XNamespace V = "http://schemas.microsoft.com/office/visio/2012/main";
        private static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private static readonly XNamespace Rel = "http://schemas.openxmlformats.org/package/2006/relationships";
        private static readonly XNamespace ContentTypes = "http://schemas.openxmlformats.org/package/2006/content-types";
        private const string CommentsPath = "visio/comments.xml";
        private static readonly XNamespace Dc = "http://purl.org/dc/elements/1.1/";
        private static readonly XNamespace CoreProperties = "http://schemas.openxmlformats.org/package/2006/metadata/core-properties";
        private static readonly XNamespace ExtendedProperties = "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties";

        private readonly List<string> _entryNames = new List<string>();
        private readonly Dictionary<string, byte[]> _entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, XDocument> _parts = new Dictionary<string, XDocument>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Action> _writers = new List<Action>();
        private readonly HashSet<Annotation> _readAnnotations = new HashSet<Annotation>();
        private readonly HashSet<Reviewer> _readReviewers = new HashSet<Reviewer>();
        private readonly HashSet<Char> _readChars = new HashSet<Char>();

        public VisioPackage(string fileName)
        {
            try
            {
                using (var zip = new ZipArchive(new MemoryStream(File.ReadAllBytes(fileName)), ZipArchiveMode.Read))
                {
                    foreach (var entry in zip.Entries)
                    {
                        using (var stream = entry.Open())
                        using (var content = new MemoryStream())
                        {
                            stream.CopyTo(content);
                            _entryNames.Add(entry.FullName);
                            _entries[entry.FullName] = content.ToArray();
                        }
                    }
                }
            }
            catch (InvalidDataException e)
            {
                throw new NotSupportedException("The Aspose.Diagram stand-in reads Visio XML packages (.vsdx and the like) only.", e);
            }
            if (!_entries.ContainsKey("visio/document.xml"))
            {
                throw new NotSupportedException("The Aspose.Diagram stand-in reads Visio XML packages (.vsdx and the like) only.");
            }
        }

        public void Load(Diagram diagram)
        {
            var document = Part("visio/document.xml").Root;
            ReadDocument(document, diagram);
            ReadDocumentProperties(diagram.DocumentProps);

            var masters = Part("visio/masters/masters.xml");
            if (masters != null)
            {
                foreach (var element in masters.Root.Elements(V + "Master"))
                {
                    var master = new Master { ID = (int)element.Attribute("ID"), Name = Name(element) };
                    diagram.Masters.Add(master);
                    _writers.Add(() => SetName(element, master.Name));
                    var contents = RelatedPart("visio/masters/masters.xml", element);
                    if (contents != null)
                    {
                        ReadShapes(contents.Root.Element(V + "Shapes"), master.Shapes, diagram, null);
                    }
                }
            }

            ReadReviewers(diagram);
            var pages = Part("visio/pages/pages.xml");
            if (pages != null)
            {
                foreach (var element in pages.Root.Elements(V + "Page"))
                {
                    var page = new Page { ID = (int)element.Attribute("ID"), Name = Name(element) };
                    diagram.Pages.Add(page);
                    _writers.Add(() => SetName(element, page.Name));
                    var pageSheet = element.Element(V + "PageSheet");
                    if (pageSheet != null)
                    {
                        // The page's UIVisibility is only read: changing it in the model leaves
                        // the saved page as it was, unlike Aspose.Diagram, which writes the cell.
                        page.PageSheet.PageProps.UIVisibility.Value = CellValue(pageSheet, "UIVisibility") == "1" ? UIVisibilityValue.Hidden : UIVisibilityValue.Visible;
                        ReadUsers(pageSheet, page.PageSheet.Users);
                    }
                    var contents = RelatedPart("visio/pages/pages.xml", element);
                    if (contents != null)
                    {
                        ReadShapes(contents.Root.Element(V + "Shapes"), page.Shapes, diagram, null);
                    }
                    ReadComments(page);
                }
            }
            _writers.Add(() => WriteAddedComments(diagram));
        }

        public void Save(string fileName)
        {
            foreach (var writer in _writers)
            {
                writer();
            }
            using (var file = new FileStream(fileName, FileMode.Create))
            using (var zip = new ZipArchive(file, ZipArchiveMode.Create))
            {
                foreach (var name in _entryNames)
                {
                    using (var stream = zip.CreateEntry(name).Open())
                    {
                        if (_parts.TryGetValue(name, out var part))
                        {
                            part.Save(stream, SaveOptions.DisableFormatting);
                        }
                        else
                        {
                            stream.Write(_entries[name], 0, _entries[name].Length);
                        }
                    }
                }
            }
        }

        private void ReadDocument(XElement document, Diagram diagram)
        {
            var settings = document.Element(V + "DocumentSettings");
            if (settings != null)
            {
                diagram.DocLangID = ParseInt((string)settings.Attribute("DocLangID"), 0);
                _writers.Add(() => settings.SetAttributeValue("DocLangID", diagram.DocLangID.ToString(CultureInfo.InvariantCulture)));
            }

            var faceNames = document.Element(V + "FaceNames")?.Elements(V + "FaceName").ToList() ?? new List<XElement>();
            for (var i = 0; i < faceNames.Count; i++)
            {
                var id = ParseInt((string)faceNames[i].Attribute("ID"), i);
                diagram.Fonts.Add(new Font(id, (string)faceNames[i].Attribute("NameU") ?? (string)faceNames[i].Attribute("Name")));
            }

            foreach (var element in document.Element(V + "StyleSheets")?.Elements(V + "StyleSheet") ?? Enumerable.Empty<XElement>())
            {
                var style = new StyleSheet { ID = (int)element.Attribute("ID"), Name = Name(element) };
                ReadChars(element, style.Chars, diagram.Fonts);
                ReadParas(element, style.Paras);
                style.TabsCollection.AddRange(Rows(element, "Tabs").Select(r => new TabCollection { IX = Index(r) }));
                diagram.StyleSheets.Add(style);
            }

            var headerFooter = document.Element(V + "HeaderFooter");
            if (headerFooter != null)
            {
                var model = diagram.HeaderFooter;
                model.HeaderLeft = (string)headerFooter.Element(V + "HeaderLeft");
                model.HeaderCenter = (string)headerFooter.Element(V + "HeaderCenter");
                model.HeaderRight = (string)headerFooter.Element(V + "HeaderRight");
                model.FooterLeft = (string)headerFooter.Element(V + "FooterLeft");
                model.FooterCenter = (string)headerFooter.Element(V + "FooterCenter");
                model.FooterRight = (string)headerFooter.Element(V + "FooterRight");
                var color = (string)headerFooter.Attribute("HeaderFooterColor");
                if (!string.IsNullOrEmpty(color))
                {
                    model.HeaderFooterColor = System.Drawing.ColorTranslator.FromHtml(color);
                }
                var font = headerFooter.Element(V + "HeaderFooterFont");
                if (font != null)
                {
                    model.HeaderFooterFont.FaceName = (string)font.Attribute("FaceName");
                    model.HeaderFooterFont.Weight = ParseInt((string)font.Attribute("Weight"), 400);
                    model.HeaderFooterFont.Italic = Bool((string)font.Attribute("Italic"));
                    model.HeaderFooterFont.Underline = Bool((string)font.Attribute("Underline"));
                    model.HeaderFooterFont.StrikeOut = Bool((string)font.Attribute("StrikeOut"));
                }
                // Only the six header and footer texts are written back; changes to
                // HeaderFooterColor and HeaderFooterFont are not saved, unlike Aspose.Diagram,
                // which writes them.
                KeepElement(headerFooter, V + "HeaderLeft", () => model.HeaderLeft);
                KeepElement(headerFooter, V + "HeaderCenter", () => model.HeaderCenter);
                KeepElement(headerFooter, V + "HeaderRight", () => model.HeaderRight);
                KeepElement(headerFooter, V + "FooterLeft", () => model.FooterLeft);
                KeepElement(headerFooter, V + "FooterCenter", () => model.FooterCenter);
                KeepElement(headerFooter, V + "FooterRight", () => model.FooterRight);
            }
        }

        private void ReadDocumentProperties(DocumentProperties properties)
        {
            var core = Part("docProps/core.xml")?.Root;
            if (core != null)
            {
                properties.Title = (string)core.Element(Dc + "title");
                properties.Subject = (string)core.Element(Dc + "subject");
                properties.Creator = (string)core.Element(Dc + "creator");
                properties.Desc = (string)core.Element(Dc + "description");
                properties.Language = (string)core.Element(Dc + "language");
                properties.Keywords = (string)core.Element(CoreProperties + "keywords");
                properties.Category = (string)core.Element(CoreProperties + "category");
                KeepElement(core, Dc + "title", () => properties.Title);
                KeepElement(core, Dc + "subject", () => properties.Subject);
                KeepElement(core, Dc + "creator", () => properties.Creator);
                KeepElement(core, Dc + "description", () => properties.Desc);
                KeepElement(core, CoreProperties + "keywords", () => properties.Keywords);
                KeepElement(core, CoreProperties + "category", () => properties.Category);
                _writers.Add(() =>
                {
                    if (properties.Language != null)
                    {
                        core.SetElementValue(Dc + "language", properties.Language);
                    }
                });
            }
            var app = Part("docProps/app.xml")?.Root;
            if (app != null)
            {
                properties.Manager = (string)app.Element(ExtendedProperties + "Manager");
                properties.Company = (string)app.Element(ExtendedProperties + "Company");
                properties.HyperlinkBase = (string)app.Element(ExtendedProperties + "HyperlinkBase");
                KeepElement(app, ExtendedProperties + "Manager", () => properties.Manager);
                KeepElement(app, ExtendedProperties + "Company", () => properties.Company);
                KeepElement(app, ExtendedProperties + "HyperlinkBase", () => properties.HyperlinkBase);
            }
        }

        /// <summary>
        /// The element takes the model's value on saving where the caller changed it.
        /// </summary>
        private void KeepElement(XElement owner, XName name, Func<string> value)
        {
            var original = (string)owner.Element(name);
            _writers.Add(() =>
            {
                if (value() != original)
                {
                    owner.SetElementValue(name, value() ?? string.Empty);
                }
            });
        }

        private void ReadShapes(XElement shapesElement, ShapeCollection shapes, Diagram diagram, Shape parent)
        {
            if (shapesElement == null)
            {
                return;
            }
            foreach (var element in shapesElement.Elements(V + "Shape"))
            {
                var shape = new Shape
                {
                    ID = (long)element.Attribute("ID"),
                    Name = (string)element.Attribute("Name") ?? (string)element.Attribute("NameU"),
                    NameU = (string)element.Attribute("NameU")
                };
                shapes.Add(shape);
                shape.MasterShape = FindMasterShape(element, diagram, parent);
                var textStyle = (string)element.Attribute("TextStyle");
                shape.TextStyle = textStyle == null
                    ? shape.MasterShape?.TextStyle
                    : diagram.StyleSheets.FirstOrDefault(s => s.ID == ParseInt(textStyle, -1));

                ReadChars(element, shape.Chars, diagram.Fonts);
                _writers.Add(() => WriteAddedChars(element, shape.Chars, diagram.Fonts));
                ReadParas(element, shape.Paras);
                shape.TabsCollection.AddRange(Rows(element, "Tabs").Select(r => new TabCollection { IX = Index(r) }));
                ReadFields(element, shape.Fields);
                ReadUsers(element, shape.Users);
                ReadHyperlinks(element, shape.Hyperlinks);
                shape.Misc.Comment.Value = CellValue(element, "Comment");
                // HideText and LockTextEdit are read but never written back, so changing them has
                // no effect on the saved file, unlike Aspose.Diagram; of the cells read here only
                // Comment has a writer.
                shape.Misc.HideText.Value = Bool(CellValue(element, "HideText"));
                shape.Protection.LockTextEdit.Value = Bool(CellValue(element, "LockTextEdit"));
                _writers.Add(() => SetCell(element, "Comment", shape.Misc.Comment.Value));
                ReadText(element, shape);
                ReadShapes(element.Element(V + "Shapes"), shape.Shapes, diagram, shape);
            }
        }

        /// <summary>
        /// A shape takes the master it names, or else the one its group takes; within that master it
        /// inherits from the shape it names, or else from the master's first shape.
        /// </summary>
        private static Shape FindMasterShape(XElement element, Diagram diagram, Shape parent)
        {
            var masterId = (string)element.Attribute("Master");
            var masterShapeId = (string)element.Attribute("MasterShape");
            if (masterId != null)
            {
                var master = diagram.Masters.GetMaster(ParseInt(masterId, -1));
                if (master == null)
                {
                    return null;
                }
                return masterShapeId == null ? master.Shapes.FirstOrDefault() : FindShape(master.Shapes, ParseInt(masterShapeId, -1));
            }
            if (masterShapeId != null && parent?.MasterShape != null)
            {
                return FindShape(parent.MasterShape.Shapes, ParseInt(masterShapeId, -1));
            }
            return null;
        }

        private static Shape FindShape(ShapeCollection shapes, long id)
        {
            foreach (var shape in shapes)
            {
                var found = shape.ID == id ? shape : FindShape(shape.Shapes, id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// A Font cell names its face by number or, in the newer packages, by name (the face's place among the
        /// diagram's fonts).
        /// </summary>
        private void ReadChars(XElement owner, CharCollection chars, FontCollection fonts)
        {
            foreach (var row in Rows(owner, "Character"))
            {
                var character = new Char { IX = Index(row) };
                var font = CellValue(row, "Font");
                character.Font.Value = font == null ? int.MinValue : fonts.FirstOrDefault(f => f.Name == font)?.ID ?? ParseInt(font, int.MinValue);
                character.LangID.Value = ParseInt(CellValue(row, "LangID"), int.MinValue);
                chars.Add(character);
                _readChars.Add(character);
                // For a row read from the package only LangID is written back; a changed Font is
                // not saved, unlike Aspose.Diagram, which writes the row's font.
                _writers.Add(() =>
                {
                    if (character.LangID.Value != int.MinValue)
                    {
                        SetCell(row, "LangID", character.LangID.Value.ToString(CultureInfo.InvariantCulture));
                    }
                });
            }
        }

        /// <summary>
        /// Rows of character properties the callers added to a shape are written as rows of its Character section
        /// (made where the shape has none), with their font (by name) and language where set.
        /// </summary>
        private void WriteAddedChars(XElement owner, CharCollection chars, FontCollection fonts)
        {
            var added = chars.Where(c => !_readChars.Contains(c)).ToList();
            if (added.Count == 0)
            {
                return;
            }
            var section = owner.Elements(V + "Section").FirstOrDefault(s => (string)s.Attribute("N") == "Character");
            if (section == null)
            {
                section = new XElement(V + "Section", new XAttribute("N", "Character"));
                var next = owner.Elements().FirstOrDefault(e => e.Name.LocalName == "Text" || e.Name.LocalName == "Data1" || e.Name.LocalName == "Data2" ||
                                                                e.Name.LocalName == "Data3" || e.Name.LocalName == "ForeignData" || e.Name.LocalName == "Shapes");
                if (next == null)
                {
                    owner.Add(section);
                }
                else
                {
                    next.AddBeforeSelf(section);
                }
            }
            foreach (var character in added)
            {
                var row = new XElement(V + "Row", new XAttribute("IX", character.IX.ToString(CultureInfo.InvariantCulture)));
                if (character.Font.Value != int.MinValue)
                {
                    var font = fonts.FirstOrDefault(f => f.ID == character.Font.Value);
                    row.Add(new XElement(V + "Cell", new XAttribute("N", "Font"), new XAttribute("V", font?.Name ?? character.Font.Value.ToString(CultureInfo.InvariantCulture))));
                }
                if (character.LangID.Value != int.MinValue)
                {
                    row.Add(new XElement(V + "Cell", new XAttribute("N", "LangID"), new XAttribute("V", character.LangID.Value.ToString(CultureInfo.InvariantCulture))));
                }
                section.Add(row);
                _readChars.Add(character);
            }
        }

        private static void ReadParas(XElement owner, ParaCollection paras)
        {
            foreach (var row in Rows(owner, "Paragraph"))
            {
                var para = new Para { IX = Index(row) };
                // Paragraph rows, like tab rows and style rows, are only read: a changed Flags
                // value is not written back, unlike Aspose.Diagram.
                para.Flags.Value = Bool(CellValue(row, "Flags"));
                paras.Add(para);
            }
        }

        private static void ReadFields(XElement owner, FieldCollection fields)
        {
            foreach (var row in Rows(owner, "Field"))
            {
                // The field row itself is never written back: changes to its Type, Format or
                // formula are lost, unlike Aspose.Diagram, and its Val reaches the file only as
                // the text of its place in the shape's text.
                var field = new Field { IX = Index(row) };
                var value = Cell(row, "Value");
                field.Value.Val = (string)value?.Attribute("V");
                field.Value.Ufev.F = (string)value?.Attribute("F");
                field.Value.Ufev.Unit = (string)value?.Attribute("U");
                field.Type.Value = (TypeFieldValue)ParseInt(CellValue(row, "Type"), 0);
                field.Format.Value = CellValue(row, "Format");
                fields.Add(field);
            }
        }

        private void ReadUsers(XElement owner, UserCollection users)
        {
            foreach (var row in Rows(owner, "User"))
            {
                var user = new User { NameU = (string)row.Attribute("N") };
                var value = Cell(row, "Value");
                user.Value.Val = (string)value?.Attribute("V");
                user.Value.Ufev.F = (string)value?.Attribute("F");
                var original = user.Value.Val;
                users.Add(user);
                // Only a changed Val is written; a formula set on its own in Ufev.F is not saved,
                // unlike Aspose.Diagram, which writes the cell's formula.
                _writers.Add(() =>
                {
                    if (user.Value.Val != original)
                    {
                        SetCell(row, "Value", user.Value.Val);
                    }
                });
            }
        }

        private void ReadHyperlinks(XElement owner, HyperlinkCollection hyperlinks)
        {
            foreach (var row in Rows(owner, "Hyperlink"))
            {
                var hyperlink = new Hyperlink { Name = (string)row.Attribute("N") };
                hyperlink.Address.Value = CellValue(row, "Address");
                hyperlink.SubAddress.Value = CellValue(row, "SubAddress");
                hyperlink.Description.Value = CellValue(row, "Description");
                hyperlink.ExtraInfo.Value = CellValue(row, "ExtraInfo");
                hyperlinks.Add(hyperlink);
                // The row's Name is not written back, so renaming a hyperlink in the model does
                // not rename it in the saved file, unlike Aspose.Diagram.
                _writers.Add(() =>
                {
                    SetCell(row, "Address", hyperlink.Address.Value);
                    SetCell(row, "SubAddress", hyperlink.SubAddress.Value);
                    SetCell(row, "Description", hyperlink.Description.Value);
                    SetCell(row, "ExtraInfo", hyperlink.ExtraInfo.Value);
                });
            }
        }

        /// <summary>
        /// A paragraph end in the package ("\n") is "\r\n" in the model; a field's place keeps the field's
        /// value as its text.
        /// </summary>
        private void ReadText(XElement element, Shape shape)
        {
            var text = element.Element(V + "Text");
            foreach (var node in text?.Nodes() ?? Enumerable.Empty<XNode>())
            {
                if (node is XText run)
                {
                    shape.Text.Value.Add(new Txt(run.Value.Replace("\r\n", "\n").Replace("\n", "\r\n")));
                }
                else if (node is XElement marker)
                {
                    var ix = ParseInt((string)marker.Attribute("IX"), 0);
                    switch (marker.Name.LocalName)
                    {
                        case "cp":
                            shape.Text.Value.Add(new Cp(ix));
                            break;
                        case "pp":
                            shape.Text.Value.Add(new Pp(ix));
                            break;
                        case "tp":
                            shape.Text.Value.Add(new Tp(ix));
                            break;
                        case "fld":
                            shape.Text.Value.Add(new Fld(ix, shape));
                            break;
                    }
                }
            }
            _writers.Add(() => WriteText(element, shape));
        }

        private static void WriteText(XElement element, Shape shape)
        {
            var text = element.Element(V + "Text");
            if (text == null)
            {
                if (shape.Text.Value.Count == 0)
                {
                    return;
                }
                text = new XElement(V + "Text");
                var next = element.Elements().FirstOrDefault(e => e.Name.LocalName == "Data1" || e.Name.LocalName == "Data2" ||
                                                                  e.Name.LocalName == "Data3" || e.Name.LocalName == "ForeignData" ||
                                                                  e.Name.LocalName == "Shapes");
                if (next == null)
                {
                    element.Add(text);
                }
                else
                {
                    next.AddBeforeSelf(text);
                }
            }
            text.RemoveNodes();
            foreach (var piece in shape.Text.Value)
            {
                switch (piece)
                {
                    case Cp cp:
                        text.Add(new XElement(V + "cp", new XAttribute("IX", cp.IX)));
                        break;
                    case Pp pp:
                        text.Add(new XElement(V + "pp", new XAttribute("IX", pp.IX)));
                        break;
                    case Tp tp:
                        text.Add(new XElement(V + "tp", new XAttribute("IX", tp.IX)));
                        break;
                    case Fld fld:
                        var field = shape.Fields.FirstOrDefault(f => f.IX == fld.IX);
                        text.Add(new XElement(V + "fld", new XAttribute("IX", fld.IX), field?.Value.Val ?? string.Empty));
                        break;
                    case Txt txt:
                        text.Add(new XText((txt.Text ?? string.Empty).Replace("\r\n", "\n")));
                        break;
                }
            }
        }

        private void ReadComments(Page page)
        {
            var comments = Part(CommentsPath)?.Root;
            if (comments == null)
            {
                return;
            }
            var entries = comments.Element(V + "CommentList")?.Elements(V + "CommentEntry").ToList() ?? new List<XElement>();
            for (var i = 0; i < entries.Count; i++)
            {
                var entry = entries[i];
                if (ParseInt((string)entry.Attribute("PageID"), -1) != page.ID)
                {
                    continue;
                }
                var annotation = new Annotation { ShapeID = ParseInt((string)entry.Attribute("ShapeID"), 0) };
                annotation.Comment.Value = entry.Value;
                annotation.MarkerIndex.Value = ParseInt((string)entry.Attribute("CommentID"), i);
                annotation.ReviewerID.Value = ParseInt((string)entry.Attribute("AuthorID"), 0);
                annotation.Date.Value = ParseDate((string)entry.Attribute("Date"));
                annotation.EditDate.Value = ParseDate((string)entry.Attribute("EditDate"));
                page.PageSheet.Annotations.Add(annotation);
                _readAnnotations.Add(annotation);
                // For a comment read from the package only its text is written back; changes to
                // its author, shape, dates or marker index are not saved, unlike Aspose.Diagram.
                _writers.Add(() => entry.Value = annotation.Comment.Value ?? string.Empty);
            }
        }

        private void ReadReviewers(Diagram diagram)
        {
            foreach (var entry in Part(CommentsPath)?.Root.Element(V + "AuthorList")?.Elements(V + "AuthorEntry") ?? Enumerable.Empty<XElement>())
            {
                var reviewer = new Reviewer();
                reviewer.ReviewerID.Value = ParseInt((string)entry.Attribute("ID"), 0);
                reviewer.Name.Value = (string)entry.Attribute("Name");
                diagram.Reviewers.Add(reviewer);
                _readReviewers.Add(reviewer);
            }
        }

        /// <summary>
        /// Comments and authors the callers added to the model are written to the comments part, which is made
        /// (with its content type and its relationship from the document) where the package has none.
        /// </summary>
        private void WriteAddedComments(Diagram diagram)
        {
            var addedComments = diagram.Pages.SelectMany(p => p.PageSheet.Annotations.Where(a => !_readAnnotations.Contains(a)).Select(a => new { Page = p, Annotation = a })).ToList();
            var addedReviewers = diagram.Reviewers.Where(r => !_readReviewers.Contains(r)).ToList();
            if (addedComments.Count == 0 && addedReviewers.Count == 0)
            {
                return;
            }
            var root = (Part(CommentsPath) ?? AddCommentsPart()).Root;
            var authors = root.Element(V + "AuthorList");
            if (authors == null)
            {
                authors = new XElement(V + "AuthorList");
                root.AddFirst(authors);
            }
            foreach (var reviewer in addedReviewers)
            {
                authors.Add(new XElement(V + "AuthorEntry",
                    new XAttribute("Name", reviewer.Name.Value ?? string.Empty),
                    new XAttribute("ID", reviewer.ReviewerID.Value.ToString(CultureInfo.InvariantCulture))));
            }
            var list = root.Element(V + "CommentList");
            if (list == null)
            {
                list = new XElement(V + "CommentList");
                root.Add(list);
            }
            foreach (var added in addedComments)
            {
                var annotation = added.Annotation;
                var entry = new XElement(V + "CommentEntry",
                    new XAttribute("AuthorID", annotation.ReviewerID.Value.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("PageID", added.Page.ID.ToString(CultureInfo.InvariantCulture)));
                if (annotation.ShapeID > 0)
                {
                    entry.Add(new XAttribute("ShapeID", annotation.ShapeID.ToString(CultureInfo.InvariantCulture)));
                }
                entry.Add(new XAttribute("Date", annotation.Date.Value.ToString("s", CultureInfo.InvariantCulture)),
                    new XAttribute("CommentID", annotation.MarkerIndex.Value.ToString(CultureInfo.InvariantCulture)),
                    annotation.Comment.Value ?? string.Empty);
                list.Add(entry);
            }
        }

        private XDocument AddCommentsPart()
        {
            var part = new XDocument(new XElement(V + "Comments", new XAttribute(XNamespace.Xmlns + "r", R.NamespaceName)));
            _parts[CommentsPath] = part;
            _entryNames.Add(CommentsPath);
            Part("[Content_Types].xml")?.Root.Add(new XElement(ContentTypes + "Override",
                new XAttribute("PartName", "/" + CommentsPath),
                new XAttribute("ContentType", "application/vnd.ms-visio.comments+xml")));
            var relationships = Part("visio/_rels/document.xml.rels")?.Root;
            relationships?.Add(new XElement(Rel + "Relationship",
                new XAttribute("Id", "rId" + (relationships.Elements().Count() + 1).ToString(CultureInfo.InvariantCulture) + "c"),
                new XAttribute("Type", "http://schemas.microsoft.com/visio/2010/relationships/comments"),
                new XAttribute("Target", "comments.xml")));
            return part;
        }

        private XDocument Part(string path)
        {
            if (_parts.TryGetValue(path, out var part))
            {
                return part;
            }
            if (!_entries.TryGetValue(path, out var content))
            {
                return null;
            }
            using (var stream = new MemoryStream(content))
            {
                part = XDocument.Load(stream);
            }
            _parts[path] = part;
            return part;
        }

        /// <summary>
        /// The part that an element's Rel child points at, through the relationships of the part holding it.
        /// </summary>
        private XDocument RelatedPart(string partPath, XElement element)
        {
            var id = (string)element.Element(V + "Rel")?.Attribute(R + "id");
            var folder = partPath.Substring(0, partPath.LastIndexOf('/') + 1);
            var relationships = Part(folder + "_rels/" + partPath.Substring(folder.Length) + ".rels");
            var target = (string)relationships?.Root.Elements(Rel + "Relationship").FirstOrDefault(r => (string)r.Attribute("Id") == id)?.Attribute("Target");
            if (target == null)
            {
                return null;
            }
            var path = target.StartsWith("/", StringComparison.Ordinal) ? target.Substring(1) : NormalisePath(folder + target);
            return Part(path);
        }

        private static string NormalisePath(string path)
        {
            var parts = new List<string>();
            foreach (var part in path.Split('/'))
            {
                if (part == "..")
                {
                    parts.RemoveAt(parts.Count - 1);
                }
                else if (part != ".")
                {
                    parts.Add(part);
                }
            }
            return string.Join("/", parts);
        }

        private static string Name(XElement element)
        {
            return (string)element.Attribute("Name") ?? (string)element.Attribute("NameU");
        }

        private static void SetName(XElement element, string name)
        {
            if (name != null)
            {
                element.SetAttributeValue("Name", name);
            }
        }

        private static IEnumerable<XElement> Rows(XElement owner, string section)
        {
            return owner.Elements(V + "Section").Where(s => (string)s.Attribute("N") == section).Elements(V + "Row");
        }

        private static int Index(XElement row)
        {
            return ParseInt((string)row.Attribute("IX"), 0);
        }

        private static XElement Cell(XElement owner, string name)
        {
            return owner.Elements(V + "Cell").FirstOrDefault(c => (string)c.Attribute("N") == name);
        }

        private static string CellValue(XElement owner, string name)
        {
            return (string)Cell(owner, name)?.Attribute("V");
        }

        /// <summary>
        /// A changed value replaces the cell's formula, so that the value stays; an absent cell with no value
        /// stays absent.
        /// </summary>
        private static void SetCell(XElement owner, string name, string value)
        {
            var cell = Cell(owner, name);
            if (cell == null)
            {
                if (value == null)
                {
                    return;
                }
                cell = new XElement(V + "Cell", new XAttribute("N", name));
                var firstOther = owner.Elements().FirstOrDefault(e => e.Name != V + "Cell");
                if (firstOther == null)
                {
                    owner.Add(cell);
                }
                else
                {
                    firstOther.AddBeforeSelf(cell);
                }
            }
            if ((string)cell.Attribute("V") == value)
            {
                return;
            }
            cell.SetAttributeValue("V", value ?? string.Empty);
            cell.SetAttributeValue("F", null);
        }

        private static int ParseInt(string value, int fallback)
        {
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? (int)number : fallback;
        }

        private static DateTime ParseDate(string value)
        {
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var date) ? date : DateTime.MinValue;
        }

        private static BOOL Bool(string value)
        {
            return value == null ? BOOL.Undefined : value == "1" || value == "true" ? BOOL.True : BOOL.False;
        }
    }
}
