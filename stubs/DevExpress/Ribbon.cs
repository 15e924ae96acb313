// Stand-in for DevExpress WinForms ribbon: ribbon form, ribbon control (a strip of groups of buttons) and status bar.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, Office2019, OfficeUniversal }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public enum RibbonItemStyles { Default, Large, SmallWithText, SmallWithoutText, All }
    public enum RibbonPageGroupState { Auto, Expanded, Collapsed }

    /// <summary>Runs the ItemShortcut of the ribbon's enabled items whichever control has focus.</summary>
    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (Ribbon != null)
            {
                foreach (var item in Ribbon.Items)
                {
                    if (item.ItemShortcut != null && item.ItemShortcut.Key == keyData && item.Enabled)
                    {
                        item.PerformClick();
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonPage
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
    }

    public class RibbonPageGroup
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool AllowTextClipping { get; set; }
        public RibbonPageGroupState State { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    /// <summary>Docked at the top; shows the first page's groups, each a row of its links and a caption.</summary>
    public class RibbonControl : Control, ISupportInitialize, IDXMenuManager
    {
        private readonly ToolTip _tip = new ToolTip();
        private readonly List<Control> _groups = new List<Control>();
        private bool _built;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 100;
            ExpandCollapseItem = new BarButtonItem { Visibility = BarItemVisibility.Never };
        }

        public BarItem ExpandCollapseItem { get; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public int MaxItemId { get; set; }
        /// <summary>
        /// The style and display-option properties are only stored and nothing here reads them,
        /// unlike DevExpress, where they change how the ribbon is drawn.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public RibbonStatusBar StatusBar { get; set; }

        public void BeginInit() { }
        public void EndInit() { Build(); }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The groups are built once, at EndInit or when the handle is created, and later
            // changes to Pages do not appear, unlike DevExpress, which updates the ribbon as pages
            // and groups change.
            if (!_built) Build();
        }

        private void Build()
        {
            _built = true;
            SuspendLayout();
            foreach (var old in _groups) old.Dispose();
            _groups.Clear();
            if (Pages.Count > 0)
            {
                // Only the first page's groups are shown, with no page headers, unlike DevExpress,
                // which shows a tab for each page and the groups of the selected one.
                foreach (var group in Pages[0].Groups)
                {
                    var box = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false, BorderStyle = BorderStyle.FixedSingle, Margin = new Padding(2) };
                    var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
                    foreach (var link in group.ItemLinks) row.Controls.Add(link.Item.CreateLinkControl(_tip));
                    box.Controls.Add(row);
                    box.Controls.Add(new Label { Text = group.Text, AutoSize = true, ForeColor = SystemColors.GrayText });
                    _groups.Add(box);
                    Controls.Add(box);
                }
            }
            ResumeLayout(true);
        }

        /// <summary>Places the groups left to right, wrapping, and fits the height to them.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int x = 0, y = 0, rowHeight = 0;
            foreach (var box in _groups)
            {
                var size = box.GetPreferredSize(Size.Empty);
                if (x > 0 && x + size.Width > ClientSize.Width)
                {
                    x = 0;
                    y += rowHeight;
                    rowHeight = 0;
                }
                box.Bounds = new Rectangle(x + 2, y + 2, size.Width, size.Height);
                x += size.Width + 4;
                rowHeight = Math.Max(rowHeight, size.Height + 4);
            }
            if (_groups.Count > 0 && Height != y + rowHeight) Height = y + rowHeight;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _tip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Docked at the bottom; shows its links' captions, right-aligned ones at the right end.</summary>
    public class RibbonStatusBar : Control
    {
        private readonly FlowLayoutPanel _left = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        private readonly FlowLayoutPanel _right = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false };

        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 24;
            Controls.Add(_left);
            Controls.Add(_right);
            ItemLinks.Changed += (s, e) => Build();
        }

        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        private void Build()
        {
            while (_left.Controls.Count > 0) _left.Controls[0].Dispose();
            while (_right.Controls.Count > 0) _right.Controls[0].Dispose();
            foreach (var link in ItemLinks)
            {
                var c = link.Item.CreateLinkControl(null);
                (link.Item.Alignment == BarItemLinkAlignment.Right ? _right : _left).Controls.Add(c);
            }
        }
    }
}
