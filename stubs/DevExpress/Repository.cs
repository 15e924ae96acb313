// Stand-in for DevExpress WinForms editor settings: repository items, editor buttons and combo items.
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, DropDown, Search, Clear, Close, Plus, Minus, OK, Delete }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public class EditorButton
    {
        private string _toolTip;

        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        internal EditorButtonCollection Owner { get; set; }
        public ButtonPredefines Kind { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public int Index { get { return Owner == null ? -1 : Owner.IndexOf(this); } }

        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                _toolTip = value;
                Owner?.Changed();
            }
        }
    }

    public class EditorButtonCollection : IEnumerable<EditorButton>
    {
        private readonly List<EditorButton> _buttons = new List<EditorButton>();
        private readonly Repository.RepositoryItem _owner;

        internal EditorButtonCollection(Repository.RepositoryItem owner) { _owner = owner; }

        public int Count { get { return _buttons.Count; } }
        public EditorButton this[int index] { get { return _buttons[index]; } }

        public int IndexOf(EditorButton button) { return _buttons.IndexOf(button); }

        public void Add(EditorButton button) { AddRange(new[] { button }); }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons)
            {
                button.Owner = this;
                _buttons.Add(button);
            }
            Changed();
        }

        internal void Changed() { _owner.OnChanged(); }

        public IEnumerator<EditorButton> GetEnumerator() { return _buttons.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Items of a combo box; between BeginUpdate and EndUpdate the editor is told once, at the end.</summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly List<object> _items = new List<object>();
        private readonly Repository.RepositoryItem _owner;
        private int _updates;

        internal ComboBoxItemCollection(Repository.RepositoryItem owner) { _owner = owner; }

        internal int Version { get; private set; }
        public int Count { get { return _items.Count; } }
        public object this[int index] { get { return _items[index]; } }

        public void BeginUpdate() { _updates++; }

        public void EndUpdate()
        {
            if (_updates > 0 && --_updates == 0) _owner.OnChanged();
        }

        public void Add(object item) { _items.Add(item); Changed(); }
        public void Clear() { _items.Clear(); Changed(); }
        public bool Contains(object item) { return _items.Contains(item); }

        public void AddRange(IEnumerable items)
        {
            foreach (var item in items) _items.Add(item);
            Changed();
        }

        private void Changed()
        {
            Version++;
            if (_updates == 0) _owner.OnChanged();
        }

        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons = new EditorButtonCollection(this); }

        public EditorButtonCollection Buttons { get; }

        /// <summary>Raised with sender = the editor whose button was clicked.</summary>
        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick(object editor, EditorButton button)
        {
            ButtonClick?.Invoke(editor, new ButtonPressedEventArgs(button));
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private TextEditStyles _textEditStyle;
        private bool _sorted;

        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(this); }

        public ComboBoxItemCollection Items { get; }
        public int DropDownRows { get; set; } = 7;
        public TextEditStyles TextEditStyle { get { return _textEditStyle; } set { _textEditStyle = value; OnChanged(); } }
        public bool Sorted { get { return _sorted; } set { _sorted = value; OnChanged(); } }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public bool IsFloatValue { get; set; } = true;
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = "Check";

        public string Caption { get { return _caption; } set { _caption = value; OnChanged(); } }
    }
}
