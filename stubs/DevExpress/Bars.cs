// Stand-in for DevExpress WinForms bars: bar items, their links, shortcuts and the popup menu.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemLinkAlignment { Default, Left, Right }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> _links = new List<BarItemLink>();
        internal event EventHandler Changed;

        public int Count { get { return _links.Count; } }
        public BarItemLink this[int index] { get { return _links[index]; } }

        public BarItemLink Add(BarItem item) { return Add(item, false); }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item, beginGroup);
            _links.Add(link);
            Changed?.Invoke(this, EventArgs.Empty);
            return link;
        }

        public IEnumerator<BarItemLink> GetEnumerator() { return _links.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A command; each link to it (ribbon, status bar, popup) is a control that follows its state.</summary>
    public class BarItem : Component
    {
        private string _caption;
        private bool _enabled = true;
        private BarItemVisibility _visibility;

        public int Id { get; set; }
        public string Name { get; set; }
        public string Hint { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        /// <summary>
        /// The image is only stored. No link control built here shows it, while DevExpress draws
        /// the glyph on the link.
        /// </summary>
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public string Caption { get { return _caption; } set { _caption = value; OnChanged(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; OnChanged(); } }
        public BarItemVisibility Visibility { get { return _visibility; } set { _visibility = value; OnChanged(); } }

        public event ItemClickEventHandler ItemClick;
        internal event EventHandler Changed;

        /// <summary>What a click on any link does: raises ItemClick, only while Enabled.</summary>
        public void PerformClick()
        {
            if (Enabled) OnClick();
        }

        /// <summary>
        /// The stub always passes a null Link, while DevExpress event args carry the link that was
        /// clicked.
        /// </summary>
        protected virtual void OnClick() { ItemClick?.Invoke(this, new ItemClickEventArgs(this, null)); }
        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>Builds the control that shows a link to this item.</summary>
        internal virtual Control CreateLinkControl(ToolTip tip)
        {
            var button = new Button { AutoSize = true, TabStop = false };
            button.Click += (s, e) => PerformClick();
            return Follow(button, tip);
        }

        /// <summary>A button that drops down a list of names (the skin pickers).</summary>
        internal Control DropDown(ToolTip tip, string[] names, Action<string> pick)
        {
            var button = new Button { AutoSize = true, TabStop = false };
            ContextMenuStrip menu = null;
            button.Click += (s, e) =>
            {
                if (menu == null)
                {
                    menu = new ContextMenuStrip();
                    foreach (var name in names) menu.Items.Add(name, null, (o, a) => pick(name));
                    button.Disposed += (o, a) => menu.Dispose();
                }
                menu.Show(button, new Point(0, button.Height));
            };
            return Follow(button, tip);
        }

        internal Control Follow(Control c, ToolTip tip)
        {
            if (tip != null && !string.IsNullOrEmpty(Hint)) tip.SetToolTip(c, Hint);
            EventHandler sync = (s, e) =>
            {
                c.Text = Caption;
                c.Enabled = Enabled;
                // OnlyInCustomizing counts as visible here, and so does OnlyInRuntime. DevExpress
                // hides OnlyInCustomizing items outside customization mode.
                c.Visible = Visibility != BarItemVisibility.Never;
                if (c is CheckBox box) box.Checked = this is BarCheckItem check && check.Checked;
            };
            sync(null, EventArgs.Empty);
            Changed += sync;
            c.Disposed += (s, e) => Changed -= sync;
            return c;
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarCheckItem : BarItem
    {
        private bool _checked;

        public bool BindableChecked { get { return Checked; } set { Checked = value; } }

        /// <summary>Every real change raises CheckedChanged, from a click or from code.</summary>
        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                OnChanged();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        public event ItemClickEventHandler CheckedChanged;

        protected override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
        }

        internal override Control CreateLinkControl(ToolTip tip)
        {
            var box = new CheckBox { Appearance = Appearance.Button, AutoCheck = false, AutoSize = true, TabStop = false };
            box.Click += (s, e) => PerformClick();
            return Follow(box, tip);
        }
    }

    public class BarStaticItem : BarItem
    {
        internal override Control CreateLinkControl(ToolTip tip)
        {
            return Follow(new Label { AutoSize = true, Padding = new Padding(4, 4, 8, 0) }, tip);
        }
    }

    /// <summary>Hosted as a caption and an in-place editor built from Edit; EditValue follows the typed text.</summary>
    public class BarEditItem : BarItem
    {
        private object _editValue;

        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 100;

        /// <summary>The in-place editor of the last link built (for tests).</summary>

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value)) return;
                _editValue = value;
                OnChanged();
            }
        }

        internal override Control CreateLinkControl(ToolTip tip)
        {
            var editor = Edit is RepositoryItemButtonEdit buttons ? new ButtonEdit(buttons) : new TextEdit(Edit as RepositoryItemTextEdit);
            editor.Width = EditWidth;
            editor.EditValue = EditValue;
            editor.EditValueChanged += (s, e) => EditValue = editor.EditValue;
            // The caption label is set once, and the editor ignores Enabled and Visibility.
            // DevExpress edit links follow later item changes.
            Changed += (s, e) => editor.EditValue = EditValue;
            var label = new Label { AutoSize = true, Text = Caption, Padding = new Padding(0, 6, 0, 0) };
            var panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(3) };
            panel.Controls.Add(label);
            panel.Controls.Add(editor);
            if (tip != null && !string.IsNullOrEmpty(Hint)) tip.SetToolTip(editor, Hint);
            return panel;
        }
    }

    public class SkinDropDownButtonItem : BarItem
    {
        public SkinDropDownButtonItem() { Caption = "Skin"; }

        internal override Control CreateLinkControl(ToolTip tip)
        {
            // This stub offers a fixed list of four skins, while the DevExpress item lists every
            // registered skin.
            return DropDown(tip, new[] { "WXI", "Office 2019 Colorful", "Basic", "The Bezier" },
                name => UserLookAndFeel.Default.SetSkinStyle(name));
        }
    }

    public class SkinPaletteDropDownButtonItem : BarItem
    {
        public SkinPaletteDropDownButtonItem() { Caption = "Palette"; }

        internal override Control CreateLinkControl(ToolTip tip)
        {
            // This stub offers four fixed palette names whatever skin is active, while DevExpress
            // lists the active skin's own palettes.
            return DropDown(tip, new[] { "Default", "Darkness", "Clearness", "Sharpness" },
                name => UserLookAndFeel.Default.SetSkinStyle(UserLookAndFeel.Default.ActiveSkinName, name));
        }
    }

    /// <summary>Context menu of its visible links; a pick raises the item's ItemClick.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu() { }
        public PopupMenu(IContainer container) { container?.Add(this); }

        public string Name { get; set; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        /// <summary>The menu last shown (for tests).</summary>
        public ContextMenuStrip Menu { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }

        public void ShowPopup(Point screenPoint)
        {
            Menu?.Dispose();
            Menu = new ContextMenuStrip();
            foreach (var link in ItemLinks)
            {
                var item = link.Item;
                if (item.Visibility == BarItemVisibility.Never) continue;
                if (link.BeginGroup && Menu.Items.Count > 0) Menu.Items.Add(new ToolStripSeparator());
                var menuItem = new ToolStripMenuItem(item.Caption) { Enabled = item.Enabled };
                menuItem.Click += (s, e) => item.PerformClick();
                Menu.Items.Add(menuItem);
            }
            Menu.Show(screenPoint);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Menu?.Dispose();
            base.Dispose(disposing);
        }
    }
}
