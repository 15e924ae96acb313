// Stand-in for DevExpress WinForms layout control: places controls by an item tree, with captions, group frames and tab pages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    public class Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public class LayoutItemCollection : IEnumerable<BaseLayoutItem>
    {
        private readonly List<BaseLayoutItem> _items = new List<BaseLayoutItem>();
        private readonly BaseLayoutItem _owner;

        internal LayoutItemCollection(BaseLayoutItem owner) { _owner = owner; }

        public int Count { get { return _items.Count; } }
        public BaseLayoutItem this[int index] { get { return _items[index]; } }

        public void Add(BaseLayoutItem item) { AddRange(new[] { item }); }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (var item in items)
            {
                item.Parent = _owner;
                _items.Add(item);
            }
            _owner.Changed();
        }

        public IEnumerator<BaseLayoutItem> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Location and Size are relative to the parent group's content area.</summary>
    public abstract class BaseLayoutItem : ISupportInitialize
    {
        private string _text;
        private bool _textVisible = true;
        private Utils.LayoutVisibility _visibility;

        public string Name { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public string Text { get { return _text; } set { _text = value; Changed(); } }
        public bool TextVisible { get { return _textVisible; } set { _textVisible = value; Changed(); } }
        public Utils.LayoutVisibility Visibility { get { return _visibility; } set { _visibility = value; Changed(); } }

        internal BaseLayoutItem Parent { get; set; }
        internal virtual LayoutControl Owner { get { return Parent?.Owner; } }
        internal virtual IEnumerable<BaseLayoutItem> Children { get { return Enumerable.Empty<BaseLayoutItem>(); } }
        internal bool IsEnabled { get { return !(this is LayoutControlGroup g && !g.Enabled) && (Parent == null || Parent.IsEnabled); } }

        internal IEnumerable<BaseLayoutItem> Descendants()
        {
            return Children.SelectMany(c => new[] { c }.Concat(c.Descendants()));
        }

        internal void Changed() { Owner?.PerformLayout(); }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        private bool _enabled = true;

        public LayoutControlGroup() { Items = new LayoutItemCollection(this); }

        public LayoutItemCollection Items { get; }
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        /// <summary>False disables every control inside.</summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                foreach (var item in Descendants().OfType<LayoutControlItem>())
                {
                    if (item.Control != null) item.Control.Enabled = item.IsEnabled;
                }
                Changed();
            }
        }

        internal LayoutControl RootOf { get; set; }
        internal override LayoutControl Owner { get { return RootOf ?? base.Owner; } }
        internal override IEnumerable<BaseLayoutItem> Children { get { return Items; } }
    }

    /// <summary>Shows one page (a group) at a time under a strip of page buttons.</summary>
    public class TabbedControlGroup : BaseLayoutItem
    {
        private LayoutControlGroup _selected;

        public TabbedControlGroup() { TabPages = new LayoutItemCollection(this); }

        public LayoutItemCollection TabPages { get; }

        public LayoutControlGroup SelectedTabPage
        {
            get { return _selected ?? TabPages.OfType<LayoutControlGroup>().FirstOrDefault(); }
            set
            {
                _selected = value;
                Changed();
            }
        }

        internal override IEnumerable<BaseLayoutItem> Children { get { return TabPages; } }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public Locations TextLocation { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Utils.Padding Padding { get; set; } = new Utils.Padding(2);
    }

    public class EmptySpaceItem : LayoutControlItem
    {
        public EmptySpaceItem() { TextVisible = false; }

        public bool AllowHotTrack { get; set; }
    }

    /// <summary>
    /// Places each item's control at the item's rectangle (offset by its groups), with its caption
    /// left of it or above it. Items touching the right or bottom edge of their group stretch to fill it.
    /// </summary>
    public class LayoutControl : Control, ISupportInitialize, IStyleController
    {
        private readonly Dictionary<BaseLayoutItem, Control> _chrome = new Dictionary<BaseLayoutItem, Control>();
        private readonly HashSet<Control> _used = new HashSet<Control>();
        private LayoutControlGroup _root;
        private bool _initializing, _busy;

        public LayoutControlGroup Root
        {
            get { return _root; }
            set
            {
                _root = value;
                _root.RootOf = this;
                PerformLayout();
            }
        }

        public void BeginInit() { _initializing = true; }

        public void EndInit()
        {
            _initializing = false;
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_root == null || _initializing || _busy) return;
            _busy = true;
            try
            {
                _used.Clear();
                Place(_root, ClientRectangle, true);
                foreach (var c in _chrome.Values) if (!_used.Contains(c)) c.Visible = false;
            }
            finally { _busy = false; }
        }

        private T Chrome<T>(BaseLayoutItem item, Func<T> make) where T : Control
        {
            if (!_chrome.TryGetValue(item, out var c))
            {
                c = make();
                _chrome[item] = c;
                Controls.Add(c);
                if (c is GroupBox) c.SendToBack();
                else c.BringToFront();
            }
            _used.Add(c);
            c.Visible = true;
            c.Enabled = item.IsEnabled;
            return (T)c;
        }

        private void Place(BaseLayoutItem item, Rectangle r, bool visible)
        {
            // An item set to OnlyInCustomization stays visible in this stub, because only Never
            // hides it; in DevExpress such an item is shown only while the layout is being
            // customized, not at runtime.
            visible &= item.Visibility != Utils.LayoutVisibility.Never;
            if (item is TabbedControlGroup tabs)
            {
                if (visible) ShowTabs(tabs, new Rectangle(r.X, r.Y, r.Width, 26));
                var content = new Rectangle(r.X + 4, r.Y + 30, r.Width - 8, r.Height - 34);
                foreach (var page in tabs.TabPages) PlaceChildren(page, content, visible && page == tabs.SelectedTabPage);
            }
            else if (item is LayoutControlGroup group)
            {
                Rectangle content;
                if (group.GroupBordersVisible)
                {
                    if (visible)
                    {
                        var frame = Chrome(group, () => new GroupBox());
                        frame.Text = group.Text;
                        frame.Bounds = r;
                    }
                    content = new Rectangle(r.X + 10, r.Y + 22, r.Width - 20, r.Height - 32);
                }
                else
                {
                    int indent = group.EnableIndentsWithoutBorders == DefaultBoolean.False ? 0 : 10;
                    content = Rectangle.Inflate(r, -indent, -indent);
                }
                PlaceChildren(group, content, visible);
            }
            else if (item is LayoutControlItem cell && cell.Control != null)
            {
                cell.Control.Visible = visible;
                if (!visible) return;
                var p = cell.Padding;
                var inner = new Rectangle(r.X + p.Left, r.Y + p.Top, r.Width - p.Left - p.Right, r.Height - p.Top - p.Bottom);
                if (cell.TextVisible && !string.IsNullOrEmpty(cell.Text))
                {
                    var label = Chrome(cell, () => new Label { UseMnemonic = false, TextAlign = ContentAlignment.MiddleLeft });
                    label.Text = cell.Text;
                    if (cell.TextLocation == Locations.Top)
                    {
                        int h = Math.Max(cell.TextSize.Height, label.Font.Height) + 2;
                        label.Bounds = new Rectangle(inner.X, inner.Y, inner.Width, h);
                        inner = new Rectangle(inner.X, inner.Y + h, inner.Width, inner.Height - h);
                    }
                    else
                    {
                        int w = cell.TextSize.Width > 0 ? cell.TextSize.Width : TextRenderer.MeasureText(cell.Text, label.Font).Width;
                        label.Bounds = new Rectangle(inner.X, inner.Y, w, Math.Min(inner.Height, 24));
                        inner = new Rectangle(inner.X + w + 8, inner.Y, inner.Width - w - 8, inner.Height);
                    }
                }
                // A one-line label keeps at least its font's height, or Mono draws nothing.
                if (cell.Control is LabelControl) inner.Height = Math.Max(inner.Height, cell.Control.Font.Height + 2);
                cell.Control.Bounds = inner;
            }
        }

        private void PlaceChildren(BaseLayoutItem group, Rectangle content, bool visible)
        {
            var items = group.Children.ToList();
            if (items.Count == 0) return;
            int right = items.Max(i => i.Location.X + i.Size.Width);
            int bottom = items.Max(i => i.Location.Y + i.Size.Height);
            foreach (var item in items)
            {
                var r = new Rectangle(content.X + item.Location.X, content.Y + item.Location.Y, item.Size.Width, item.Size.Height);
                if (item.Location.X + item.Size.Width >= right) r.Width = Math.Max(20, r.Width + content.Width - right);
                if (item.Location.Y + item.Size.Height >= bottom) r.Height = Math.Max(20, r.Height + content.Height - bottom);
                Place(item, r, visible);
            }
        }

        private void ShowTabs(TabbedControlGroup tabs, Rectangle r)
        {
            var strip = Chrome(tabs, () => new FlowLayoutPanel { WrapContents = false });
            strip.Bounds = r;
            var pages = tabs.TabPages.OfType<LayoutControlGroup>().ToList();
            if (strip.Controls.Count != pages.Count)
            {
                strip.Controls.Clear();
                foreach (var page in pages)
                {
                    var header = new CheckBox { Appearance = Appearance.Button, AutoCheck = false, AutoSize = true, TabStop = false, Margin = new Padding(0, 0, 2, 0) };
                    header.Click += (s, e) => tabs.SelectedTabPage = page;
                    strip.Controls.Add(header);
                }
            }
            for (int i = 0; i < pages.Count; i++)
            {
                var header = (CheckBox)strip.Controls[i];
                header.Text = pages[i].Text;
                header.Checked = pages[i] == tabs.SelectedTabPage;
                header.ForeColor = pages[i].IsEnabled ? SystemColors.ControlText : SystemColors.GrayText;
            }
        }
    }
}
