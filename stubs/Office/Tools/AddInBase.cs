// Stand-in for the VSTO runtime (Microsoft.Office.Tools): the add-in base class, its factory and its
// task panes. The host (or a test) plays the VSTO loader through RunStartup/RunShutdown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Office.Tools
{
    public interface IHostItemProvider { }

    public interface ICachedDataProvider
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object hostItem, string member);
        void StopCaching(object hostItem, string member);
        bool IsCached(object hostItem, string member);
        bool NeedsFill(object hostItem, string member);
    }

    /// <summary>Makes the runtime objects of an add-in; it holds the host application handed in by the loader.</summary>
    public abstract class Factory
    {
        private Ribbon.RibbonFactory ribbonFactory;

        internal abstract object HostApplication { get; }

        /// <summary>The document whose window is active: a task pane belongs to the window it was added in.</summary>
        internal abstract object ActiveDocument { get; }

        public Ribbon.RibbonFactory GetRibbonFactory() => ribbonFactory ?? (ribbonFactory = new Ribbon.RibbonFactory());

        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(IHostItemProvider hostItemProvider, IServiceProvider serviceProvider, string primaryCookie, string identifier, object containerComponent)
            => new CustomTaskPaneCollection(this);

        public SmartTagCollection CreateSmartTagCollection(IHostItemProvider hostItemProvider, IServiceProvider serviceProvider, string primaryCookie, string identifier, object containerComponent)
            => new SmartTagCollection();
    }

    public abstract class AddInBase
    {
        private readonly Factory factory;

        protected AddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.factory = factory;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        /// <summary>No cached data here (no document-level data island).</summary>
        protected ICachedDataProvider DataHost => null;

        protected virtual void Initialize() { }

        protected T GetHostItem<T>(Type type, string cookie) where T : class => factory.HostApplication as T;

        protected virtual void InitializeDataBindings() { }

        protected virtual void FinishInitialization() => OnStartup();

        protected virtual void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);

        protected virtual void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>What the VSTO loader does after constructing the add-in (ends with Startup).</summary>
        internal void RunStartup()
        {
            Initialize();
            InitializeDataBindings();
            FinishInitialization();
        }

        /// <summary>What Office does when it unloads the add-in (raises Shutdown).</summary>
        internal void RunShutdown() => OnShutdown();
    }

    public class CustomTaskPane : IDisposable
    {
        private bool visible;

        internal CustomTaskPane(UserControl control, string title, object document)
        {
            Control = control;
            Title = title;
            Document = document;
        }

        /// <summary>The document of the window the pane shows in.</summary>
        internal object Document { get; }

        public UserControl Control { get; }
        public string Title { get; }
        public int Width { get; set; } = 300;

        public bool Visible
        {
            get => visible;
            set
            {
                if (visible == value) return;
                visible = value;
                VisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler VisibleChanged;

        public void Dispose()
        {
            Visible = false;
            Control.Dispose();
        }
    }

    public class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>, IDisposable
    {
        private readonly List<CustomTaskPane> panes = new List<CustomTaskPane>();
        private readonly Factory factory;

        internal CustomTaskPaneCollection(Factory factory) { this.factory = factory; }

        public int Count => panes.Count;

        public CustomTaskPane this[int index] => panes[index];

        public CustomTaskPane Add(UserControl control, string title)
        {
            var pane = new CustomTaskPane(control, title, factory.ActiveDocument);
            panes.Add(pane);
            return pane;
        }

        /// <summary>As in VSTO, a removed pane is disposed with its control.</summary>
        public bool Remove(CustomTaskPane customTaskPane)
        {
            if (!panes.Remove(customTaskPane)) return false;
            customTaskPane.Dispose();
            return true;
        }

        public void BeginInit() { }

        public void EndInit() { }

        public void Dispose()
        {
            foreach (var pane in panes.ToArray()) Remove(pane);
        }

        // The live list, as VSTO's: removing a pane while enumerating it throws.
        public IEnumerator<CustomTaskPane> GetEnumerator() => panes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SmartTagCollection : IDisposable
    {
        public void BeginInit() { }

        public void EndInit() { }

        public void Dispose() { }
    }
}
