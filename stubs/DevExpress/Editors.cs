// Stand-in for DevExpress WinForms editors: each editor is a Control hosting a plain WinForms control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public interface IStyleController { }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    public class XtraForm : Form { }

    public static class WindowsFormsSettings
    {
        public static DefaultBoolean UseAdvancedTextEdit { get; set; }
        /// <summary>
        /// SetDPIAware does nothing in this stub, unlike DevExpress, where it makes the process
        /// DPI-aware.
        /// </summary>
        public static void SetDPIAware() { }
        /// <summary>
        /// EnableFormSkins does nothing here, unlike DevExpress, where it lets the skin paint form
        /// borders and title bars; XtraForm here is a plain Form.
        /// </summary>
        public static void EnableFormSkins() { }
    }

    public class EditorAppearanceOptions
    {
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
    }

    public class EditorAppearance
    {
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public EditorAppearanceOptions Options { get; } = new EditorAppearanceOptions();
    }

    /// <summary>
    /// Base of every editor. EditValue is the edited value; EditValueChanged (found by WinForms
    /// Binding through the {Property}Changed convention) follows every user change and code set.
    /// </summary>
    public abstract class BaseEdit : Control
    {
        private readonly RepositoryItem _properties;
        private object _editValue;
        private bool _showing;

        protected BaseEdit(RepositoryItem properties)
        {
            _properties = properties ?? CreateProperties();
            Inner = CreateInner();
            Inner.Dock = DockStyle.Fill;
            Inner.KeyDown += (s, e) =>
            {
                OnKeyDown(e);
                _properties.RaiseKeyDown(this, e);
            };
            Controls.Add(Inner);
            Size = new Size(100, 20);
            _properties.Changed += PropertiesChanged;
            PropertiesChanged(null, EventArgs.Empty);
            DataBindings.CollectionChanged += (s, e) =>
            {
                // A binding to an emptied BindingSource pushes nothing under Mono: show empty.
                if (e.Action == CollectionChangeAction.Add && e.Element is Binding b && b.DataSource is BindingSource source)
                    source.ListChanged += (o, a) => { if (source.Count == 0) EditValue = null; };
            };
        }

        /// <summary>The WinForms control that does the editing.</summary>
        protected Control Inner { get; }

        public RepositoryItem Properties { get { return _properties; } }
        /// <summary>
        /// MenuManager and StyleController are only stored here and nothing in this stub reads
        /// them, while in DevExpress a style controller supplies the editor's appearance.
        /// </summary>
        public IDXMenuManager MenuManager { get; set; }
        public IStyleController StyleController { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value)) return;
                _editValue = value;
                Show(() => ShowValue(value));
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The shown text; setting it sets EditValue.</summary>
        public override string Text
        {
            get { return Inner == null ? base.Text : Inner.Text; }
            set
            {
                if (Inner == null) base.Text = value;
                else EditValue = value;
            }
        }

        protected abstract RepositoryItem CreateProperties();
        protected abstract Control CreateInner();
        protected abstract void ShowValue(object value);
        protected virtual void ApplyProperties() { }

        /// <summary>Called by the inner control when the user changes the value.</summary>
        protected void SetUserValue(object value)
        {
            if (_showing || Equals(_editValue, value)) return;
            _editValue = value;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void ShowCurrentValue() { Show(() => ShowValue(_editValue)); }

        protected static string ToText(object value)
        {
            return value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private void Show(Action action)
        {
            if (Inner == null) return;
            _showing = true;
            try { action(); }
            finally { _showing = false; }
        }

        private void PropertiesChanged(object sender, EventArgs e)
        {
            Show(() =>
            {
                ApplyProperties();
                ShowValue(_editValue);
            });
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Inner.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _properties.Changed -= PropertiesChanged;
            base.Dispose(disposing);
        }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit() : this(null) { }
        internal TextEdit(RepositoryItemTextEdit properties) : base(properties) { }

        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        protected override RepositoryItem CreateProperties() { return new RepositoryItemTextEdit(); }

        protected override Control CreateInner()
        {
            var box = new TextBox();
            box.TextChanged += (s, e) => SetUserValue(box.Text);
            return box;
        }

        protected override void ApplyProperties()
        {
            if (Inner is TextBox box)
            {
                box.UseSystemPasswordChar = Properties.UseSystemPasswordChar;
                // A MaxLength of zero or less becomes the TextBox default of 32767 characters,
                // while DevExpress treats zero as no limit.
                box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            }
        }

        protected override void ShowValue(object value)
        {
            var text = ToText(value);
            if (Inner.Text != text) Inner.Text = text;
        }
    }

    /// <summary>A text box with Properties.Buttons at its right; a click raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly Panel _buttons = new Panel { Dock = DockStyle.Right, Width = 0 };
        private readonly ToolTip _tip = new ToolTip();
        private List<EditorButton> _shown = new List<EditorButton>();

        public ButtonEdit() : this(null) { }
        internal ButtonEdit(RepositoryItemButtonEdit properties) : base(properties) { }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick
        {
            add { Properties.ButtonClick += value; }
            remove { Properties.ButtonClick -= value; }
        }

        /// <summary>Does what a click on that button does.</summary>
        public void PerformClick(EditorButton button) { Properties.RaiseButtonClick(this, button); }

        protected override RepositoryItem CreateProperties() { return new RepositoryItemButtonEdit(); }

        /// <summary>Combo and spin editors draw their own dropdown or spin control instead.</summary>
        protected virtual bool ShowsButton(EditorButton button) { return true; }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var wanted = Properties.Buttons.Where(ShowsButton).ToList();
            if (!wanted.SequenceEqual(_shown))
            {
                while (_buttons.Controls.Count > 0) _buttons.Controls[0].Dispose();
                foreach (var button in wanted)
                {
                    // Each button is a plain WinForms Button showing a short text, in place of the
                    // skinned glyph images DevExpress paints for these button kinds.
                    var glyph = button.Kind == ButtonPredefines.Search ? "Go" : button.Kind == ButtonPredefines.Combo ? "v" : "...";
                    var c = new Button { Text = glyph, Dock = DockStyle.Right, Width = 24, TabStop = false, Font = new Font(Font.FontFamily, 7f) };
                    c.Click += (s, e) => PerformClick(button);
                    _buttons.Controls.Add(c);
                }
                _shown = wanted;
                _buttons.Width = 24 * wanted.Count;
                if (_buttons.Parent == null) Controls.Add(_buttons);
            }
            for (int i = 0; i < _shown.Count; i++) _tip.SetToolTip(_buttons.Controls[i], _shown[i].ToolTip);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _tip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Typing sets EditValue to the text, a pick to the item; DisableTextEditor allows picks only.</summary>
    public class ComboBoxEdit : ButtonEdit
    {
        private string _itemsShown;

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        protected override RepositoryItem CreateProperties() { return new RepositoryItemComboBox(); }
        protected override bool ShowsButton(EditorButton button) { return button.Kind != ButtonPredefines.Combo; }

        protected override Control CreateInner()
        {
            var combo = new ComboBox();
            combo.TextChanged += (s, e) =>
            {
                if (combo.DropDownStyle != ComboBoxStyle.DropDownList) SetUserValue(combo.Text);
            };
            combo.SelectedIndexChanged += (s, e) =>
            {
                if (combo.SelectedIndex >= 0) SetUserValue(combo.SelectedItem);
            };
            return combo;
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var combo = (ComboBox)Inner;
            var p = Properties;
            combo.DropDownStyle = p.TextEditStyle == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            combo.MaxLength = Math.Max(0, p.MaxLength);
            combo.MaxDropDownItems = Math.Max(1, Math.Min(100, p.DropDownRows));
            var key = p.Items.Version + "/" + p.Sorted;
            if (key == _itemsShown) return;
            _itemsShown = key;
            var items = p.Items.Cast<object>();
            if (p.Sorted) items = items.OrderBy(ToText, StringComparer.CurrentCultureIgnoreCase);
            combo.BeginUpdate();
            combo.Items.Clear();
            combo.Items.AddRange(items.ToArray());
            combo.EndUpdate();
        }

        protected override void ShowValue(object value)
        {
            var combo = (ComboBox)Inner;
            if (combo.DropDownStyle == ComboBoxStyle.DropDownList)
                combo.SelectedIndex = value == null ? -1 : combo.Items.IndexOf(value);
            else if (combo.Text != ToText(value))
                combo.Text = ToText(value);
        }
    }

    /// <summary>Numeric editor: decimal EditValue (an int from a binding is shown too), Up/Down keys step it.</summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit() { EditValue = 0m; }

        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

        protected override RepositoryItem CreateProperties() { return new RepositoryItemSpinEdit(); }
        protected override bool ShowsButton(EditorButton button) { return button.Kind != ButtonPredefines.Combo; }

        protected override Control CreateInner()
        {
            var box = new TextBox();
            box.TextChanged += (s, e) =>
            {
                if (!decimal.TryParse(box.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out var typed)) return;
                var fit = Fit(typed);
                SetUserValue(fit);
                if (fit != typed) ShowCurrentValue();
            };
            box.KeyDown += (s, e) =>
            {
                if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down) return;
                var value = EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue);
                EditValue = Fit(value + (e.KeyCode == Keys.Up ? Properties.Increment : -Properties.Increment));
                e.Handled = true;
            };
            box.Leave += (s, e) => ShowCurrentValue();
            return box;
        }

        private decimal Fit(decimal value)
        {
            var p = Properties;
            if (!p.IsFloatValue) value = Math.Truncate(value);
            if (p.MaxValue > p.MinValue) value = Math.Max(p.MinValue, Math.Min(p.MaxValue, value));
            return value;
        }

        protected override void ShowValue(object value)
        {
            var box = (TextBox)Inner;
            var text = value == null || value is DBNull ? string.Empty : Fit(Convert.ToDecimal(value)).ToString(CultureInfo.CurrentCulture);
            if (box.Text == text) return;
            box.Text = text;
            box.SelectionStart = text.Length;
        }
    }

    public class MemoEdit : TextEdit
    {
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        protected override RepositoryItem CreateProperties() { return new RepositoryItemMemoEdit(); }

        protected override Control CreateInner()
        {
            var box = (TextBox)base.CreateInner();
            box.Multiline = true;
            box.AcceptsReturn = true;
            box.ScrollBars = ScrollBars.Vertical;
            return box;
        }
    }

    /// <summary>Checked mirrors a bool EditValue; Properties.Caption is the box's text.</summary>
    public class CheckEdit : BaseEdit
    {
        public CheckEdit() : base(null) { EditValue = false; }

        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        public bool Checked
        {
            get { return EditValue is bool value && value; }
            set { EditValue = value; }
        }

        protected override RepositoryItem CreateProperties() { return new RepositoryItemCheckEdit(); }

        protected override Control CreateInner()
        {
            var box = new CheckBox();
            box.CheckedChanged += (s, e) => SetUserValue(box.Checked);
            return box;
        }

        /// <summary>
        /// Caption becomes the CheckBox text, but Text, inherited from BaseEdit, still sets
        /// EditValue; in DevExpress, CheckEdit.Text reads and writes Properties.Caption.
        /// </summary>
        protected override void ApplyProperties() { Inner.Text = Properties.Caption; }
        protected override void ShowValue(object value) { ((CheckBox)Inner).Checked = value is bool b && b; }
    }

    /// <summary>With AllowHtmlString the b/i/u/color tags are stripped (the first color tints the text) and br breaks the line.</summary>
    public class LabelControl : Control
    {
        private readonly Label _label = new Label { Dock = DockStyle.Fill, UseMnemonic = false };
        private bool _html;

        public LabelControl()
        {
            Controls.Add(_label);
            Size = new Size(60, 13);
        }

        public LabelAutoSizeMode AutoSizeMode { get; set; }
        public EditorAppearance Appearance { get; } = new EditorAppearance();
        public IStyleController StyleController { get; set; }
        public bool AllowHtmlString { get { return _html; } set { _html = value; ShowText(); } }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                ShowText();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ShowText();
        }

        private void ShowText()
        {
            if (_label == null) return;
            var text = Text ?? string.Empty;
            // Appearance.Font and Options.UseFont are not read here, so the label keeps the
            // control's Font, unlike DevExpress, which applies the appearance font when UseFont is
            // set.
            var color = Appearance.Options.UseForeColor ? Appearance.ForeColor : ForeColor;
            if (_html)
            {
                // DevExpress renders these tags as bold, italic, underline and a color for the
                // enclosed span only; here the formatting is lost and one color covers the whole
                // label.
                var tint = Regex.Match(text, "<color=([^>]+)>", RegexOptions.IgnoreCase);
                if (tint.Success)
                {
                    try { color = ColorTranslator.FromHtml(tint.Groups[1].Value.Trim()); }
                    catch (Exception) { }
                }
                text = Regex.Replace(text, @"<br\s*/?>", Environment.NewLine, RegexOptions.IgnoreCase);
                text = Regex.Replace(text, @"</?(b|i|u|color)(=[^>]*)?>", string.Empty, RegexOptions.IgnoreCase);
                text = text.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&amp;", "&");
            }
            _label.Text = text;
            _label.ForeColor = color;
            if (AutoSizeMode == LabelAutoSizeMode.Vertical && !(Parent is XtraLayout.LayoutControl))
                Height = TextRenderer.MeasureText(text, Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak).Height;
        }
    }

    public class SimpleButton : Button
    {
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        /// <summary>
        /// Appearance and ImageOptions are never applied to the button here, so their colors, font
        /// and image have no effect, unlike in DevExpress.
        /// </summary>
        public EditorAppearance Appearance { get; } = new EditorAppearance();
        public IStyleController StyleController { get; set; }
    }

    public class SplitGroupPanel : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A SplitContainer; SplitterPosition is the width of the fixed panel (Panel1 unless FixedPanel is Panel2).</summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        private readonly SplitContainer _split = new SplitContainer { Dock = DockStyle.Fill };
        private SplitFixedPanel _fixedPanel;
        private SplitPanelVisibility _visibility;
        private int _position = 200;
        private bool _placed;

        public SplitContainerControl()
        {
            _split.Panel1.Controls.Add(Panel1);
            _split.Panel2.Controls.Add(Panel2);
            Controls.Add(_split);
        }

        public SplitGroupPanel Panel1 { get; } = new SplitGroupPanel { Dock = DockStyle.Fill };
        public SplitGroupPanel Panel2 { get; } = new SplitGroupPanel { Dock = DockStyle.Fill };

        public SplitFixedPanel FixedPanel
        {
            get { return _fixedPanel; }
            set
            {
                _fixedPanel = value;
                _split.FixedPanel = (FixedPanel)value;
            }
        }

        public int SplitterPosition
        {
            get { return _position; }
            set
            {
                _position = value;
                _placed = false;
                Place();
            }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                _split.Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                _split.Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }

        public void BeginInit() { }
        public void EndInit() { Place(); }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (!_placed) Place();
        }

        private void Place()
        {
            int width = ClientSize.Width;
            int distance = _fixedPanel == SplitFixedPanel.Panel2 ? width - _position - _split.SplitterWidth : _position;
            if (distance <= _split.Panel1MinSize || distance >= width - _split.Panel2MinSize - _split.SplitterWidth) return;
            _split.Width = width;
            _split.SplitterDistance = distance;
            _placed = true;
        }
    }
}
