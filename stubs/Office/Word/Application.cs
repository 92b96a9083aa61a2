// Stand-in for Word's Application (Microsoft.Office.Interop.Word): documents, the active one and its window and selection,
// dialogs and checks that only record what was asked (the host shows it), caption labels, CommandBars and the events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using OfficeStubs.Word;

namespace Microsoft.Office.Interop.Word
{
    public delegate void ApplicationEvents4_NewDocumentEventHandler(Document Doc);
    public delegate void ApplicationEvents4_DocumentOpenEventHandler(Document Doc);

    public interface ApplicationEvents4_Event
    {
        event ApplicationEvents4_NewDocumentEventHandler NewDocument;
        event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;
    }

    public class Application : ApplicationEvents4_Event
    {
        internal readonly List<Document> Docs = new List<Document>();
        internal Document Active;
        internal readonly Dictionary<string, CaptionLabel> Labels = new Dictionary<string, CaptionLabel>();
        /// <summary>The last dialog shown (Dialogs[...].Show(), or Save As for a document never saved).</summary>
        internal Dialog LastDialog;
        internal int ScreenRefreshes;
        internal bool HasQuit;
        private int untitled;

        public event ApplicationEvents4_NewDocumentEventHandler NewDocument;
        public event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;

        /// <summary>
        /// With no document open this gives null here, as ActiveWindow does, whereas Word raises a
        /// COM error for both.
        /// </summary>
        public Document ActiveDocument => Active;
        public Selection Selection => Active?.Sel;
        public Window ActiveWindow => Active?.Win;
        public Documents Documents => new Documents(this);
        public Dialogs Dialogs => new Dialogs(this);
        public CaptionLabels CaptionLabels => new CaptionLabels(this);
        public Microsoft.Office.Core.CommandBars CommandBars => new Microsoft.Office.Core.CommandBars { Execute = Mso };
        public bool Visible { get; set; }

        public void ScreenRefresh() => ScreenRefreshes++;

        public void Quit(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null)
        {
            // An omitted SaveChanges closes each document unsaved here, while Word asks about
            // unsaved changes.
            foreach (var d in Docs.ToList()) d.Close(SaveChanges);
            HasQuit = true;
        }

        /// <summary>The Organizer's copy of a style (by name) from one open document to another (by FullName); a style of
        /// that name in the destination takes the copied definition.</summary>
        public void OrganizerCopy(string Source, string Destination, string Name, WdOrganizerObject Object)
        {
            // Both names must be open documents here, while Word's Organizer also copies between
            // files that are not open.
            Document Doc(string n) => Docs.FirstOrDefault(d => d.FullName == n || d.Name == n) ?? throw new COMException("抱歉，找不到您的文件。" + n, unchecked((int)0x800A1436));
            Document from = Doc(Source), to = Doc(Destination);
            // Only styles are copied here; other organizer objects, such as AutoText and macro
            // project items, are ignored, unlike in Word.
            if (Object != WdOrganizerObject.wdOrganizerObjectStyles) return;
            var copy = from.FindStyle(Name).Clone();
            var own = to.StyleDefs.FirstOrDefault(s => s.Name == copy.Name);
            if (own == null) to.StyleDefs.Add(copy);
            else { own.Type = copy.Type; own.BasedOn = copy.BasedOn; own.Next = copy.Next; own.Outline = copy.Outline; own.Xml = copy.Xml; }
        }

        /// <summary>
        /// Only Cut, Copy and Paste are known here and any other id throws, while Word runs any
        /// built-in control by its id.
        /// </summary>
        private void Mso(string id)
        {
            var s = Selection ?? throw new COMException("没有打开的文档。");
            if (id == "Cut") s.Cut(); else if (id == "Copy") s.Copy(); else if (id == "Paste") s.Paste();
            else throw new COMException("ExecuteMso: " + id);
        }

        internal Document NewDoc(string template, bool open)
        {
            var d = new Document(this);
            if (template != null)
            {
                if (!File.Exists(template)) throw new COMException("抱歉，找不到您的文件。" + template, unchecked((int)0x800A1436));
                Docx.Read(d, template);
            }
            else Docx.Blank(d);
            if (open) d.Path = Path.GetFullPath(template); else d.Title = "文档" + ++untitled;
            d.Saved = true;
            Docs.Add(d);
            Active = d;
            if (open) DocumentOpen?.Invoke(d); else NewDocument?.Invoke(d);
            return d;
        }

        internal void Remove(Document d) { Docs.Remove(d); if (Active == d) Active = Docs.LastOrDefault(); }
        internal void Activate(Document d) { if (Docs.Contains(d)) Active = d; }
    }

    public class Documents : System.Collections.IEnumerable
    {
        private readonly Application app;
        internal Documents(Application app) { this.app = app; }
        public int Count => app.Docs.Count;
        /// <summary>
        /// An unknown name throws InvalidOperationException here, not Word's COM error.
        /// </summary>
        public Document this[object Index] => Index is string s ? app.Docs.First(d => d.Name == s || d.FullName == s) : app.Docs[Convert.ToInt32(Index) - 1];
        public System.Collections.IEnumerator GetEnumerator() => app.Docs.ToList().GetEnumerator();

        /// <summary>A new document from the template (.dotx/.docx) or a blank one; it becomes the active document.</summary>
        public Document Add(object Template = null, object NewTemplate = null, object DocumentType = null, object Visible = null)
            => app.NewDoc(Document.Missing(Template) ? null : (string)Template, false);

        public Document Open(object FileName, object ConfirmConversions = null, object ReadOnly = null, object AddToRecentFiles = null)
        {
            var path = Path.GetFullPath((string)FileName);
            return app.Docs.FirstOrDefault(d => d.Path == path) ?? app.NewDoc(path, true);
        }
    }

    public class Window
    {
        private readonly Document doc;
        internal Window(Document doc) { this.doc = doc; }
        public View View { get; } = new View();
        public float Width { get; set; } = 1280;
        public float Height { get; set; } = 800;
        public Document Document => doc;
        public Selection Selection => doc.Sel;
    }

    public class View
    {
        internal View() { }
        public WdViewType Type { get; set; } = WdViewType.wdPrintView;
    }

    public class Dialogs
    {
        private readonly Application app;
        internal Dialogs(Application app) { this.app = app; }
        public Dialog this[WdWordDialog Index] => new Dialog(app, Index);
    }

    /// <summary>Word's built-in dialog: Show records itself as the application's last dialog and returns 0 (closed).</summary>
    public class Dialog
    {
        private readonly Application app;
        internal int Shown;
        internal Dialog(Application app, WdWordDialog type) { this.app = app; Type = (int)type; }
        public int Type { get; }
        public int Show(object TimeOut = null) { Shown++; app.LastDialog = this; return 0; }
    }

    public class CaptionLabels : System.Collections.IEnumerable
    {
        private readonly Application app;
        internal CaptionLabels(Application app) { this.app = app; }
        /// <summary>
        /// The labels start empty here, unlike Word, whose collection already holds its built-in
        /// labels.
        /// </summary>
        public int Count => app.Labels.Count;
        public CaptionLabel Add(string Name) => Get(Name);
        internal CaptionLabel Get(string name)
        {
            if (!app.Labels.TryGetValue(name, out var l)) app.Labels[name] = l = new CaptionLabel(name);
            return l;
        }
        public System.Collections.IEnumerator GetEnumerator() => app.Labels.Values.ToList().GetEnumerator();
    }

    public class CaptionLabel
    {
        internal CaptionLabel(string name) { Name = name; }
        public string Name { get; }
        public WdCaptionNumberStyle NumberStyle { get; set; }
        public WdSeparatorType Separator { get; set; }
        public bool IncludeChapterNumber { get; set; }
        public int ChapterStyleLevel { get; set; } = 1;
    }
}
