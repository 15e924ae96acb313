// Stand-in for DevExpress's grid: the control that hosts a view, its find box and navigator, and paints the rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;

        internal readonly TextBox findBox = new TextBox();
        internal readonly VScrollBar scrollBar = new VScrollBar();
        private readonly Panel navigator = new Panel { Height = 26, Visible = false };
        private readonly Timer findTimer = new Timer();
        private object dataSource;
        private IBindingList hooked;
        private BaseView mainView;
        internal bool initializing, settingFind;
        private bool useNavigator;

        public GridControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            // The navigator here holds only Add and Remove buttons, unlike the DevExpress embedded
            // navigator, whose record-moving and edit buttons follow EmbeddedNavigator.Buttons;
            // this control never reads those Visible flags.
            var add = new Button { Text = "Add", Width = 70, Location = new Point(2, 2) };
            var remove = new Button { Text = "Remove", Width = 70, Location = new Point(76, 2) };
            add.Click += (s, e) => View?.AddNewRow();
            remove.Click += (s, e) => View?.DeleteRow(View.FocusedRowHandle);
            navigator.Controls.AddRange(new Control[] { add, remove });
            findBox.Visible = false;
            findBox.TextChanged += (s, e) =>
            {
                if (settingFind) return;
                findTimer.Stop();
                findTimer.Interval = Math.Max(1, View?.OptionsFind.FindDelay ?? 1);
                findTimer.Start();
            };
            findTimer.Tick += (s, e) => ApplyFind();
            findBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape) findBox.Text = "";
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) ApplyFind();
                if (e.KeyCode == Keys.Down) Focus();
            };
            scrollBar.ValueChanged += (s, e) => View?.ScrollTo(scrollBar.Value);
            Controls.AddRange(new Control[] { findBox, scrollBar, navigator });
            foreach (Control c in new Control[] { findBox, scrollBar, navigator, add, remove })
            {
                c.DragEnter += (s, e) => OnDragEnter(e);
                c.DragOver += (s, e) => OnDragOver(e);
                c.DragDrop += (s, e) => OnDragDrop(e);
                c.DragLeave += (s, e) => OnDragLeave(e);
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (hooked != null) hooked.ListChanged -= OnListChanged;
                dataSource = value;
                hooked = GetList() as IBindingList;
                if (hooked != null) hooked.ListChanged += OnListChanged;
                View?.DataChanged(true, true);
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null) value.grid = this;
                View?.DataChanged(true, true);
            }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        /// <summary>
        /// MenuManager is only stored and nothing in this control reads it, while DevExpress uses
        /// it to show the grid's menus.
        /// </summary>
        public IDXMenuManager MenuManager { get; set; }
        public GridControlNavigator EmbeddedNavigator { get; } = new GridControlNavigator();

        public bool UseEmbeddedNavigator
        {
            get { return useNavigator; }
            set
            {
                useNavigator = navigator.Visible = value;
                PerformLayout();
            }
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set
            {
                base.AllowDrop = value;
                foreach (Control c in Controls) c.AllowDrop = value;
            }
        }

        internal GridView View => mainView as GridView;
        private bool ShowFind => View != null && View.OptionsFind.AlwaysVisible;

        internal Rectangle RowsArea
        {
            get
            {
                int top = ShowFind ? findBox.Bottom + 3 : 0;
                int bottom = useNavigator ? navigator.Top : ClientSize.Height;
                return new Rectangle(0, top, Math.Max(0, ClientSize.Width - scrollBar.Width), Math.Max(0, bottom - top));
            }
        }

        internal IList GetList()
        {
            return dataSource is IListSource source ? source.GetList() : dataSource as IList;
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            PerformLayout();
            View?.DataChanged(true, true);
        }

        internal void ApplyFind()
        {
            findTimer.Stop();
            if (View != null) View.FindFilterText = findBox.Text;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            var t = e.ListChangedType;
            if (t == ListChangedType.ItemChanged) Invalidate();
            else View?.DataChanged(true, t != ListChangedType.ItemAdded && t != ListChangedType.ItemDeleted && t != ListChangedType.ItemMoved);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            findBox.Visible = ShowFind;
            findBox.SetBounds(40, 3, Math.Max(10, ClientSize.Width - 43), findBox.PreferredHeight);
            navigator.SetBounds(0, ClientSize.Height - navigator.Height, ClientSize.Width, navigator.Height);
            var a = RowsArea;
            scrollBar.SetBounds(a.Right, a.Top, scrollBar.Width, a.Height);
            View?.UpdateScroll();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The find panel here is just this caption and a text box, with none of the Find and
            // Clear buttons of the DevExpress find panel.
            if (ShowFind) TextRenderer.DrawText(e.Graphics, "Find:", Font, new Point(4, findBox.Top + 3), ForeColor);
            View?.Paint(e.Graphics);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Enter:
                case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End: case Keys.Escape:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            View?.HandleKey(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) View?.HandleMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right) View?.HandleRightClick(e.Location);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button == MouseButtons.Left) View?.HandleDoubleClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            View?.ScrollTo(scrollBar.Value - e.Delta / 40);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                findTimer.Dispose();
                if (hooked != null) hooked.ListChanged -= OnListChanged;
            }
            base.Dispose(disposing);
        }
    }

    public class GridControlNavigator
    {
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
    }

    public class NavigatorButtons
    {
        public NavigatorButton Edit { get; } = new NavigatorButton();
        public NavigatorButton EndEdit { get; } = new NavigatorButton();
        public NavigatorButton CancelEdit { get; } = new NavigatorButton();
    }

    public class NavigatorButton
    {
        public bool Visible { get; set; } = true;
    }
}
