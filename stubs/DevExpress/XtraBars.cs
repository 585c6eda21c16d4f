// Stand-in for DevExpress: bars (main menu and status bar). The BarManager shows each bar on its
// form as a real MenuStrip (at the bar's dock side) or, for the StatusBar, a StatusStrip; every
// bar item becomes a ToolStrip item that follows its Caption and Hint. Own code, written from the
// project's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }

        public BarItem Item { get; }
    }

    /// <summary>Items of a bar or of a drop-down menu, in order.</summary>
    public class BarItemLinkCollection : Collection<BarItem>
    {
        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items) Add(item);
        }
    }

    public class BarItem : Component
    {
        private static readonly Regex linkTag = new Regex(@"<href\s*=\s*([^>]*)>(.*?)</href>", RegexOptions.IgnoreCase);
        private readonly List<ToolStripItem> views = new List<ToolStripItem>();
        private string caption = "";
        private string hint = "";
        private DefaultBoolean allowHtmlText = DefaultBoolean.Default;

        public event ItemClickEventHandler ItemClick;
        public event HyperlinkClickEventHandler HyperlinkClick;

        public string Name { get; set; } = "";

        public BarManager Manager { get; internal set; }

        /// <summary>With AllowHtmlText on, tags are not shown and an &lt;href=URL&gt;text&lt;/href&gt;
        /// shows "text"; a click then raises HyperlinkClick with URL instead of ItemClick.</summary>
        public string Caption { get { return caption; } set { caption = value ?? ""; UpdateViews(); } }

        public string Hint { get { return hint; } set { hint = value ?? ""; UpdateViews(); } }

        public DefaultBoolean AllowHtmlText { get { return allowHtmlText; } set { allowHtmlText = value; UpdateViews(); } }

        /// <summary>Clicks the item from code, as a click on its menu entry does.</summary>
        public void PerformClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        private string Link
        {
            get
            {
                if (allowHtmlText != DefaultBoolean.True) return null;
                Match m = linkTag.Match(caption);
                return m.Success ? m.Groups[1].Value.Trim() : null;
            }
        }

        private string ShownText
        {
            get
            {
                if (allowHtmlText != DefaultBoolean.True) return caption;
                // This stub removes every other tag, such as bold or colour, and shows plain text.
                // DevExpress draws that formatting in the caption.
                return Regex.Replace(linkTag.Replace(caption, "$2"), "<[^>]+>", "");
            }
        }

        private void OnViewClick(object sender, EventArgs e)
        {
            string link = Link;
            if (link != null)
                HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs(link, ShownText));
            else
                PerformClick();
        }

        /// <summary>Makes the ToolStrip item that shows this item in a menu or in the status bar.</summary>
        internal ToolStripItem CreateView(BarManager manager, bool inStatusBar)
        {
            if (Manager == null) Manager = manager;
            ToolStripItem view = NewView(inStatusBar);
            if (view is ToolStripDropDownItem dropDown && this is BarSubItem sub)
                foreach (BarItem child in sub.ItemLinks)
                    dropDown.DropDownItems.Add(child.CreateView(manager, false));
            else
                view.Click += OnViewClick;
            views.Add(view);
            view.Disposed += (s, e) => views.Remove(view);
            UpdateView(view);
            return view;
        }

        internal virtual ToolStripItem NewView(bool inStatusBar)
        {
            return inStatusBar ? new ToolStripButton() : (ToolStripItem)new ToolStripMenuItem();
        }

        private void UpdateViews()
        {
            foreach (ToolStripItem view in views) UpdateView(view);
        }

        private void UpdateView(ToolStripItem view)
        {
            view.Text = ShownText;
            view.ToolTipText = hint;
            if (view is ToolStripLabel label) label.IsLink = Link != null;
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarStaticItem : BarItem
    {
        internal override ToolStripItem NewView(bool inStatusBar)
        {
            return inStatusBar ? new ToolStripStatusLabel() : new ToolStripLabel();
        }
    }

    /// <summary>A drop-down menu holding other items.</summary>
    public class BarSubItem : BarItem
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        internal override ToolStripItem NewView(bool inStatusBar)
        {
            return inStatusBar ? new ToolStripDropDownButton() : (ToolStripItem)new ToolStripMenuItem();
        }
    }

    public class Bar
    {
        public string BarName { get; set; } = "";

        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class Bars : Collection<Bar>
    {
        public void AddRange(Bar[] bars)
        {
            foreach (Bar bar in bars) Add(bar);
        }
    }

    public class BarItems : Collection<BarItem>
    {
        private readonly BarManager manager;

        internal BarItems(BarManager manager) { this.manager = manager; }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items) Add(item);
        }

        protected override void InsertItem(int index, BarItem item)
        {
            item.Manager = manager;
            base.InsertItem(index, item);
        }
    }

    /// <summary>Owns the bars and items and shows them on Form, once set up (at EndInit, or at
    /// once when Form is set outside BeginInit/EndInit).</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private readonly List<ToolStrip> strips = new List<ToolStrip>();
        private Control form;
        private bool initializing;

        public BarManager()
        {
            Items = new BarItems(this);
        }

        public BarManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public Bars Bars { get; } = new Bars();

        public BarItems Items { get; }

        public Bar MainMenu { get; set; }

        public Bar StatusBar { get; set; }

        public Control Form
        {
            get { return form; }
            set
            {
                form = value;
                if (!initializing) ShowBars();
            }
        }

        /// <summary>Closes any open drop-down menu.</summary>
        public void CloseMenus()
        {
            foreach (ToolStrip strip in strips)
                foreach (ToolStripItem item in strip.Items)
                    if (item is ToolStripDropDownItem dropDown) dropDown.HideDropDown();
        }

        public void BeginInit() { initializing = true; }

        public void EndInit()
        {
            initializing = false;
            ShowBars();
        }

        private void ShowBars()
        {
            foreach (ToolStrip old in strips)
            {
                old.Parent?.Controls.Remove(old);
                old.Dispose();
            }
            strips.Clear();
            if (form == null) return;
            foreach (Bar bar in Bars)
            {
                bool status = bar == StatusBar;
                // This stub shows bars as WinForms MenuStrip and StatusStrip controls, whereas
                // DevExpress draws its bars in its own dock controls.
                ToolStrip strip = status ? new StatusStrip() : (ToolStrip)new MenuStrip();
                // Left and Right dock styles end up at the top here, and None does too. DevExpress
                // docks bars on the left and right edges of the form.
                strip.Dock = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
                foreach (BarItem item in bar.ItemLinks)
                    strip.Items.Add(item.CreateView(this, status));
                strips.Add(strip);
                form.Controls.Add(strip);
                if (bar == MainMenu && form is Form f && strip is MenuStrip menu)
                    f.MainMenuStrip = menu;
            }
        }
    }
}
