// Stand-in for DevExpress WinForms: the few base types that both the editors and the grid use.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
}

namespace DevExpress.Utils.Menu
{
    public interface IDXMenuManager { }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor, shared by a standalone editor and by grid cells.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public event KeyEventHandler KeyDown;

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Raised when a setting that editors show changes.</summary>
        internal event EventHandler Changed;
        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>Raised by the editor built from this item, with that editor as sender.</summary>
        public void RaiseKeyDown(object editor, KeyEventArgs e) { KeyDown?.Invoke(editor, e); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        /// <summary>Read at paint time by editors and grid cells.</summary>
        public bool UseSystemPasswordChar { get { return _password; } set { _password = value; OnChanged(); } }
        public string NullValuePrompt { get; set; }
        public int MaxLength { get { return _maxLength; } set { _maxLength = value; OnChanged(); } }
        private bool _password;
        private int _maxLength;
    }
}
