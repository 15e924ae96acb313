// Stand-in for DevExpress's grid: columns, sort info, event arguments and hit-test types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.Utils
{
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }
        public bool Handled { get; set; }
    }
}

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        internal GridView view;
        internal bool visible;
        internal int visibleIndex = -1, groupIndex = -1;

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 75;
        public ColumnSortMode SortMode { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        private bool Live => view != null && view.Live;

        public bool Visible
        {
            get { return Live ? view.order.Contains(this) : visible; }
            set { if (Live) view.SetVisible(this, value); else visible = value; }
        }

        public int VisibleIndex
        {
            get { return Live ? view.ShownColumns().IndexOf(this) : visibleIndex; }
            set
            {
                if (Live)
                {
                    view.SetVisibleIndex(this, value);
                }
                else
                {
                    visibleIndex = value;
                    visible = value >= 0;
                }
            }
        }

        public int GroupIndex
        {
            get { return Live ? view.groups.IndexOf(this) : groupIndex; }
            set { if (Live) view.SetGroupIndex(this, value); else groupIndex = value; }
        }

        public void UnGroup()
        {
            GroupIndex = -1;
        }

        public override string ToString() { return Caption ?? FieldName; }
    }

    public class OptionsColumn
    {
        public bool ShowInCustomizationForm { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; }
        public DefaultBoolean AllowSort { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly GridView view;
        internal readonly List<GridColumn> items = new List<GridColumn>();

        internal GridColumnCollection(GridView view) { this.view = view; }

        public int Count => items.Count;
        public GridColumn this[int index] => items[index];
        public GridColumn this[string fieldName] => items.Find(c => c.FieldName == fieldName);

        public void Add(GridColumn column) { AddRange(new[] { column }); }

        public void AddRange(GridColumn[] columns)
        {
            foreach (var c in columns)
            {
                c.view = view;
                items.Add(c);
            }
            view.ColumnsAdded(columns);
        }

        public int IndexOf(GridColumn column) { return items.IndexOf(column); }
        public IEnumerator<GridColumn> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : IEnumerable<GridColumnSortInfo>
    {
        private readonly GridView view;
        internal readonly List<GridColumnSortInfo> items = new List<GridColumnSortInfo>();

        internal GridColumnSortInfoCollection(GridView view) { this.view = view; }

        public int Count => items.Count;
        public GridColumnSortInfo this[int index] => items[index];

        public void Add(GridColumnSortInfo info) { AddRange(new[] { info }); }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            items.AddRange(infos);
            view.SortChanged();
        }

        public void Clear()
        {
            items.Clear();
            view.SortChanged();
        }

        public IEnumerator<GridColumnSortInfo> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        internal GridControl grid;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return grid; }
            set { grid = value; }
        }

        /// <summary>
        /// Both methods do nothing in this stub, whereas a DevExpress view holds back its layout
        /// and updates from BeginInit until the matching EndInit.
        /// </summary>
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public class CustomColumnSortEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public object Value1 { get; internal set; }
        public object Value2 { get; internal set; }
        public int ListSourceRowIndex1 { get; internal set; }
        public int ListSourceRowIndex2 { get; internal set; }
        public ColumnSortOrder SortOrder { get; internal set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }

    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        private readonly Action draw;

        internal RowObjectCustomDrawEventArgs(int rowHandle, object info, Graphics graphics, Rectangle bounds, Action draw)
        {
            RowHandle = rowHandle;
            Info = info;
            Graphics = graphics;
            Bounds = bounds;
            this.draw = draw;
        }

        public int RowHandle { get; }
        public object Info { get; }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public bool Handled { get; set; }
        internal bool Drawn { get; private set; }

        public void DefaultDraw()
        {
            Drawn = true;
            draw();
        }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
        public bool InRow { get; internal set; }
        public bool InRowCell { get; internal set; }
        public bool InDataRow { get; internal set; }
        public bool InGroupRow { get; internal set; }
        internal bool InHeader, InExpander;
    }

    public class GridGroupRowInfo
    {
        public GridColumn Column { get; internal set; }
        public string GroupText { get; set; }
        public string GroupValueText { get; internal set; }
        public object EditValue { get; internal set; }
        public int RowHandle { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public int Level { get; internal set; }
    }
}
