// Stand-in for Microsoft.Office.Tools.Ribbon (VSTO ribbon designer types). Office draws the ribbon and
// raises its events; here the host does, through RibbonBase.PerformLoad and PerformClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs { }

    public class RibbonUIEventArgs : EventArgs { }

    public enum RibbonControlIdType { Custom, Office }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
    }

    /// <summary>Creates the ribbon's parts, as the designer code asks (this.Factory.CreateRibbonX()).</summary>
    public class RibbonFactory
    {
        internal RibbonFactory() { }

        public RibbonTab CreateRibbonTab() => new RibbonTab();
        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();
        public RibbonButton CreateRibbonButton() => new RibbonButton();
        public RibbonToggleButton CreateRibbonToggleButton() => new RibbonToggleButton();
        public RibbonMenu CreateRibbonMenu() => new RibbonMenu();
        public RibbonSeparator CreateRibbonSeparator() => new RibbonSeparator();
    }

    public abstract class RibbonComponent : Component
    {
        public string Name { get; set; }

        public void SuspendLayout() { }

        public void ResumeLayout(bool performLayout) { }

        public void PerformLayout() { }
    }

    public class RibbonBase : RibbonComponent
    {
        protected RibbonBase(RibbonFactory factory) { Factory = factory; }

        public RibbonFactory Factory { get; }
        public string RibbonType { get; set; }
        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();

        public event RibbonUIEventHandler Load;

        /// <summary>What Office does once it has drawn the ribbon.</summary>
        internal void PerformLoad() => Load?.Invoke(this, new RibbonUIEventArgs());
    }

    /// <summary>The add-in's ribbons, each created once on first use.</summary>
    public class RibbonCollectionBase
    {
        private readonly Dictionary<Type, RibbonBase> ribbons = new Dictionary<Type, RibbonBase>();

        protected RibbonCollectionBase(RibbonFactory factory) { }

        protected T GetRibbon<T>() where T : RibbonBase, new()
        {
            if (!ribbons.TryGetValue(typeof(T), out var ribbon))
                ribbons[typeof(T)] = ribbon = new T();
            return (T)ribbon;
        }
    }

    public class RibbonTab : RibbonComponent
    {
        internal RibbonTab() { }

        public RibbonControlId ControlId { get; } = new RibbonControlId();
        public string Label { get; set; }
        public bool Visible { get; set; } = true;
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonComponent
    {
        internal RibbonGroup() { }

        public string Label { get; set; }
        public bool Visible { get; set; } = true;
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public abstract class RibbonControl : RibbonComponent
    {
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public string Label { get; set; }
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
    }

    public class RibbonSeparator : RibbonControl
    {
        internal RibbonSeparator() { }
    }

    public class RibbonButton : RibbonControl
    {
        internal RibbonButton() { }

        public string OfficeImageId { get; set; }
        public Image Image { get; set; }
        public string ImageName { get; set; }
        public bool ShowImage { get; set; }
        public RibbonControlSize ControlSize { get; set; }

        public event RibbonControlEventHandler Click;

        /// <summary>What Office does when the user clicks the button.</summary>
        internal void PerformClick() => Click?.Invoke(this, new RibbonControlEventArgs());
    }

    public class RibbonToggleButton : RibbonControl
    {
        internal RibbonToggleButton() { }

        public bool Checked { get; set; }
        public string OfficeImageId { get; set; }
        public bool ShowImage { get; set; }

        public event RibbonControlEventHandler Click;

        /// <summary>What Office does when the user clicks the toggle: flip Checked, then raise Click.</summary>
        internal void PerformClick()
        {
            Checked = !Checked;
            Click?.Invoke(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonMenu : RibbonControl
    {
        internal RibbonMenu() { }

        public string OfficeImageId { get; set; }
        public bool ShowImage { get; set; }
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }
}
