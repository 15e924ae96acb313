// Stand-in for DevExpress's grid: the grid view (sorting, grouping, find filter, focus, selection, editing, layout).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { Default, CellFocus, RowFocus, RowFullFocus, None }
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum GridMenuType { User, Column, Group, Row }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridHitInfo hitInfo, GridMenuType menuType, Point point)
        {
            HitInfo = hitInfo;
            MenuType = menuType;
            Point = point;
        }

        public GridHitInfo HitInfo { get; }
        public GridMenuType MenuType { get; }
        public Point Point { get; }
        /// <summary>
        /// Nothing in this stub reads Allow after PopupMenuShowing is raised, and the stub shows no
        /// menu of its own. DevExpress shows built-in menus, such as the column header menu, unless
        /// Allow is cleared.
        /// </summary>
        public bool Allow { get; set; } = true;
    }

    public class GridOptionsBehavior
    {
        public bool AutoExpandAllGroups { get; set; }
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridOptionsFind
    {
        public bool AlwaysVisible { get; set; }
        public int FindDelay { get; set; } = 1000;
        public string FindFilterColumns { get; set; } = "";
        public string FindNullPrompt { get; set; }
        public bool ShowCloseButton { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
    }

    public class GridOptionsView
    {
        public bool EnableAppearanceEvenRow { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public NewItemRowPosition NewItemRowPosition { get; set; }
    }

    public class GridView : BaseView
    {
        private const int Indent = 16;
        private const int Invalid = GridControl.InvalidRowHandle;
        private const int NewRow = GridControl.NewItemRowHandle;
        private static readonly Color SelColor = Color.FromArgb(204, 224, 250), EvenColor = Color.FromArgb(245, 247, 250);
        private const TextFormatFlags Flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine
            | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;

        private class Node
        {
            public int Handle, Level;
            public GridColumn Column;
            public object Value;
            public string Key;
            public Node Parent;
            public readonly List<int> Children = new List<int>();
        }

        private class EditorBox : TextBox
        {
            protected override bool IsInputKey(Keys keyData)
            {
                var k = keyData & Keys.KeyCode;
                return k == Keys.Enter || k == Keys.Escape || k == Keys.Up || k == Keys.Down || base.IsInputKey(keyData);
            }
        }

        internal readonly List<GridColumn> order = new List<GridColumn>(), groups = new List<GridColumn>();
        private readonly HashSet<string> expanded = new HashSet<string>();
        private readonly Dictionary<int, Node> groupNodes = new Dictionary<int, Node>(), parents = new Dictionary<int, Node>();
        private readonly List<int> rows = new List<int>(), dataOrder = new List<int>();
        private readonly HashSet<int> selected = new HashSet<int>();
        private Node root = new Node { Level = -1, Key = "" };
        private IList list;
        private object[][] snap = new object[0][];
        private bool initializing, pending, pendingRead, pendingReset;
        private int updates, wantGroups, top, focused = Invalid, anchor = Invalid;
        private object focusedRow;
        private string focusedKey, findText = "", editOrig;
        private GridColumn focusedColumn, editCol;
        private TextBox editor;
        private object editRow;
        private Font boldFont;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
        }

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public string GroupFormat { get; set; } = "{0}: {1}";
        public string NewItemRowText { get; set; } = "Click here to add a new row";

        public event CustomColumnSortEventHandler CustomColumnSort;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler ColumnFilterChanged;
        public event KeyEventHandler KeyDown;
        public event EventHandler DoubleClick;
        public event CellValueChangedEventHandler CellValueChanged;

        internal bool Live => !initializing;

        public int GroupCount
        {
            get { return Live ? groups.Count : wantGroups; }
            set
            {
                wantGroups = value;
                if (!Live) return;
                groups.Clear();
                groups.AddRange(SortInfo.Take(value).Select(s => s.Column));
                DataChanged(false, false);
            }
        }

        public string FindFilterText
        {
            get { return findText; }
            set
            {
                value = value ?? "";
                if (grid != null && grid.findBox.Text != value)
                {
                    grid.settingFind = true;
                    grid.findBox.Text = value;
                    grid.settingFind = false;
                }
                if (value == findText) return;
                findText = value;
                DataChanged(false, false);
                ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int FocusedRowHandle
        {
            get { return focused; }
            set
            {
                // This stub ignores GridControl.NewItemRowHandle and any handle that does not name
                // a data or group row in the current tree. In DevExpress, setting FocusedRowHandle
                // to NewItemRowHandle focuses the new item row.
                if (!IsDataRow(value) && !IsGroupRow(value)) return;
                CloseEditor();
                ExpandParents(value);
                Flatten();
                Select(value);
                SetFocus(value);
            }
        }

        /// <summary>
        /// This is true only while the stub's text box is open and its text differs from the value
        /// it opened with, so it turns false again once the editor closes. DevExpress keeps the
        /// focused row marked as modified after a cell edit until the row is updated.
        /// </summary>
        public bool FocusedRowModified => editor != null && editor.Text != editOrig;

        public override void BeginInit()
        {
            initializing = true;
        }

        public override void EndInit()
        {
            initializing = false;
            order.Clear();
            order.AddRange(Settle(Columns));
            groups.Clear();
            groups.AddRange(SortInfo.Take(wantGroups).Select(s => s.Column));
            groups.AddRange(Columns.Where(c => c.groupIndex >= 0 && !groups.Contains(c)).OrderBy(c => c.groupIndex));
            grid?.PerformLayout();
            DataChanged(true, true);
        }

        private static IEnumerable<GridColumn> Settle(IEnumerable<GridColumn> columns)
        {
            return columns.Where(c => c.visible).OrderBy(c => c.visibleIndex < 0 ? int.MaxValue : c.visibleIndex).ToList();
        }

        internal void ColumnsAdded(GridColumn[] columns)
        {
            if (!Live) return;
            order.AddRange(Settle(columns));
            groups.AddRange(columns.Where(c => c.groupIndex >= 0).OrderBy(c => c.groupIndex));
            DataChanged(true, false);
        }

        internal void SortChanged()
        {
            if (!Live) return;
            if (wantGroups > groups.Count)
            {
                groups.Clear();
                groups.AddRange(SortInfo.Take(wantGroups).Select(s => s.Column));
            }
            DataChanged(false, false);
        }

        internal List<GridColumn> ShownColumns()
        {
            return order.Where(c => !groups.Contains(c)).ToList();
        }

        internal void SetVisible(GridColumn column, bool value)
        {
            if (!value) order.Remove(column);
            else if (!order.Contains(column)) order.Add(column);
            grid?.Invalidate();
        }

        internal void SetVisibleIndex(GridColumn column, int index)
        {
            order.Remove(column);
            if (index >= 0)
            {
                var shown = ShownColumns();
                order.Insert(index < shown.Count ? order.IndexOf(shown[index]) : order.Count, column);
            }
            grid?.Invalidate();
        }

        internal void SetGroupIndex(GridColumn column, int index)
        {
            groups.Remove(column);
            if (index >= 0) groups.Insert(Math.Min(index, groups.Count), column);
            wantGroups = groups.Count;
            DataChanged(false, false);
        }

        // ---- data, sorting and grouping

        internal void DataChanged(bool reread, bool reset)
        {
            if (grid == null) return;
            pendingRead |= reread;
            pendingReset |= reset;
            if (initializing || grid.initializing || updates > 0)
            {
                pending = true;
                return;
            }
            bool read = pendingRead, res = pendingReset;
            pending = pendingRead = pendingReset = false;
            Build(read, res);
        }

        public void BeginUpdate()
        {
            updates++;
        }

        public void EndUpdate()
        {
            if (updates == 0 || --updates > 0) return;
            if (pending) DataChanged(false, false);
            grid?.Invalidate();
        }

        public void RefreshData()
        {
            DataChanged(true, false);
        }

        private void Build(bool reread, bool reset)
        {
            HideEditor();
            int prev = focused, prevPos = dataOrder.IndexOf(focused);
            object prevRow = focusedRow;
            list = grid.GetList();
            int n = list?.Count ?? 0;
            if (reread || snap.Length != n)
            {
                snap = new object[n][];
                for (int i = 0; i < n; i++) snap[i] = Columns.Select(c => Read(list[i], c.FieldName)).ToArray();
            }
            // The find text is split on spaces only. A row passes when every word occurs,
            // case-insensitively, in the raw value of at least one field. DevExpress's find panel
            // also understands search syntax such as quoted phrases and column-prefixed terms.
            var words = findText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var fields = (OptionsFind.FindFilterColumns ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(f => f.Trim()).ToArray();
            if (fields.Length == 0) fields = ShownColumns().Select(c => c.FieldName).ToArray();
            dataOrder.Clear();
            dataOrder.AddRange(Enumerable.Range(0, n).Where(i => words.All(w => fields.Any(f =>
                (Convert.ToString(Read(list[i], f)) ?? "").IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0))));
            var keys = groups.Select(c => new GridColumnSortInfo(c, SortInfo.FirstOrDefault(s => s.Column == c)?.SortOrder ?? ColumnSortOrder.Ascending))
                .Concat(SortInfo.Where(s => !groups.Contains(s.Column) && s.SortOrder != ColumnSortOrder.None)).ToList();
            dataOrder.Sort((a, b) =>
            {
                if (a == b) return 0;
                foreach (var k in keys)
                {
                    int r = Compare(k.Column, k.SortOrder, a, b);
                    if (r != 0) return r;
                }
                return a.CompareTo(b);
            });
            groupNodes.Clear();
            parents.Clear();
            root = new Node { Level = -1, Key = "" };
            int next = -1;
            AddChildren(root, dataOrder, keys, ref next);
            if (reset && OptionsBehavior.AutoExpandAllGroups) expanded.UnionWith(groupNodes.Values.Select(g => g.Key));

            int target = Invalid, idx = IndexOf(prevRow);
            if (IsDataRow(idx)) target = idx;
            else if (!reset && focusedKey != null) target = groupNodes.Values.FirstOrDefault(g => g.Key == focusedKey)?.Handle ?? Invalid;
            if (target == Invalid && dataOrder.Count > 0)
                target = dataOrder[reread && !reset && prevPos > 0 ? Math.Min(prevPos, dataOrder.Count - 1) : 0];
            if (target != Invalid) ExpandParents(target);
            Flatten();
            Select(target);
            SetFocus(target, reset || !ReferenceEquals(prevRow, DataRowObject(target)) || prev != target);
        }

        private object DataRowObject(int handle)
        {
            return IsDataRow(handle) ? list[handle] : null;
        }

        private void AddChildren(Node parent, List<int> items, List<GridColumnSortInfo> keys, ref int next)
        {
            int level = parent.Level + 1;
            if (level >= groups.Count)
            {
                foreach (var i in items)
                {
                    parent.Children.Add(i);
                    parents[i] = parent;
                }
                return;
            }
            var key = keys[level];
            for (int s = 0, e; s < items.Count; s = e)
            {
                for (e = s + 1; e < items.Count && Compare(key.Column, key.SortOrder, items[s], items[e]) == 0; e++) { }
                var node = new Node { Handle = next--, Level = level, Column = key.Column, Value = SnapValue(items[s], key.Column), Parent = parent };
                node.Key = parent.Key + "\u0001" + key.Column.FieldName + "=" + Convert.ToString(node.Value);
                groupNodes[node.Handle] = node;
                parent.Children.Add(node.Handle);
                AddChildren(node, items.GetRange(s, e - s), keys, ref next);
            }
        }

        private int Compare(GridColumn column, ColumnSortOrder sortOrder, int a, int b)
        {
            object v1 = SnapValue(a, column), v2 = SnapValue(b, column);
            int sign = sortOrder == ColumnSortOrder.Descending ? -1 : 1;
            if (column.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
            {
                var e = new CustomColumnSortEventArgs
                {
                    Column = column, Value1 = v1, Value2 = v2, ListSourceRowIndex1 = a, ListSourceRowIndex2 = b, SortOrder = sortOrder
                };
                CustomColumnSort(this, e);
                if (e.Handled) return sign * e.Result;
            }
            if (v1 == null || v2 == null) return sign * ((v1 == null ? 0 : 1) - (v2 == null ? 0 : 1));
            if (v1 is string || v2 is string || v1.GetType() != v2.GetType() || !(v1 is IComparable))
                return sign * string.Compare(v1.ToString(), v2.ToString(), StringComparison.OrdinalIgnoreCase);
            return sign * ((IComparable)v1).CompareTo(v2);
        }

        private static object Read(object row, string field)
        {
            if (row == null || field == null) return null;
            return TypeDescriptor.GetProperties(row).Find(field, false)?.GetValue(row);
        }

        private object SnapValue(int handle, GridColumn column)
        {
            int c = Columns.IndexOf(column);
            return handle < snap.Length && c >= 0 && c < snap[handle].Length ? snap[handle][c] : Read(GetRow(handle), column.FieldName);
        }

        private int IndexOf(object row)
        {
            if (row == null || list == null) return Invalid;
            for (int i = 0; i < list.Count; i++)
            {
                if (ReferenceEquals(list[i], row)) return i;
            }
            return Invalid;
        }

        // ---- row handles

        public bool IsDataRow(int rowHandle) { return rowHandle >= 0 && parents.ContainsKey(rowHandle); }
        public bool IsGroupRow(int rowHandle) { return rowHandle < 0 && groupNodes.ContainsKey(rowHandle); }
        /// <summary>
        /// Data row handles in this stub are the list source indices themselves, whatever the sort
        /// order, so this returns its argument unchanged or the invalid handle. In DevExpress, data
        /// row handles follow the view's sorted and filtered order, so this conversion generally
        /// changes the number.
        /// </summary>
        public int GetRowHandle(int listSourceRowIndex) { return IsDataRow(listSourceRowIndex) ? listSourceRowIndex : Invalid; }

        public object GetRow(int rowHandle)
        {
            // This reads straight from the bound list by index, including rows that the find
            // filter hides. That matches the stub's rule that a row handle equals a list index.
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        public object GetFocusedRow() { return DataRowObject(focused); }

        public object GetFocusedRowCellValue(GridColumn column)
        {
            return IsDataRow(focused) ? SnapValue(focused, column) : GetGroupRowValue(focused, column);
        }

        public object GetGroupRowValue(int rowHandle, GridColumn column)
        {
            if (IsDataRow(rowHandle)) return SnapValue(rowHandle, column);
            for (var g = IsGroupRow(rowHandle) ? groupNodes[rowHandle] : null; g != null && g != root; g = g.Parent)
            {
                if (g.Column == column) return g.Value;
            }
            return null;
        }

        public int GetChildRowHandle(int rowHandle, int childIndex)
        {
            var c = IsGroupRow(rowHandle) ? groupNodes[rowHandle].Children : null;
            return c != null && childIndex >= 0 && childIndex < c.Count ? c[childIndex] : Invalid;
        }

        public int GetDataRowHandleByGroupRowHandle(int groupRowHandle)
        {
            int h = groupRowHandle;
            while (IsGroupRow(h)) h = GetChildRowHandle(h, 0);
            return IsDataRow(h) ? h : Invalid;
        }

        public int[] GetSelectedRows()
        {
            var set = new HashSet<int>(OptionsSelection.MultiSelect ? selected : Enumerable.Empty<int>());
            if (IsDataRow(focused) || IsGroupRow(focused)) set.Add(focused);
            return set.OrderBy(h => rows.IndexOf(h) < 0 ? int.MaxValue : rows.IndexOf(h)).ToArray();
        }

        // ---- focus, selection, expansion, scrolling

        private void SetFocus(int rowHandle, bool force = false)
        {
            int prev = focused;
            focused = rowHandle;
            focusedRow = DataRowObject(rowHandle);
            focusedKey = IsGroupRow(rowHandle) ? groupNodes[rowHandle].Key : null;
            EnsureVisible(rowHandle);
            grid?.Invalidate();
            if (prev != rowHandle || force) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, rowHandle));
        }

        private void Select(int rowHandle)
        {
            selected.Clear();
            if (rowHandle != Invalid) selected.Add(rowHandle);
            anchor = rowHandle;
        }

        private void SelectRange(int from, int to)
        {
            int a = rows.IndexOf(from), b = rows.IndexOf(to);
            if (a < 0)
            {
                Select(to);
                return;
            }
            selected.Clear();
            for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++) selected.Add(rows[i]);
        }

        private void ExpandParents(int rowHandle)
        {
            var g = IsDataRow(rowHandle) ? parents[rowHandle] : IsGroupRow(rowHandle) ? groupNodes[rowHandle].Parent : null;
            for (; g != null && g != root; g = g.Parent) expanded.Add(g.Key);
        }

        private void Flatten()
        {
            rows.Clear();
            Walk(root);
            if (OptionsView.NewItemRowPosition != NewItemRowPosition.None && OptionsBehavior.Editable) rows.Add(NewRow);
            UpdateScroll();
            grid?.Invalidate();
        }

        private void Walk(Node node)
        {
            foreach (var h in node.Children)
            {
                rows.Add(h);
                if (h < 0 && expanded.Contains(groupNodes[h].Key)) Walk(groupNodes[h]);
            }
        }

        private void SetExpanded(int groupHandle, bool value)
        {
            if (!IsGroupRow(groupHandle)) return;
            if (value) expanded.Add(groupNodes[groupHandle].Key);
            else expanded.Remove(groupNodes[groupHandle].Key);
            Flatten();
            FocusVisibleParent();
        }

        private void FocusVisibleParent()
        {
            if (focused == Invalid || rows.Contains(focused)) return;
            var g = IsDataRow(focused) ? parents[focused] : groupNodes[focused].Parent;
            while (!rows.Contains(g.Handle)) g = g.Parent;
            Select(g.Handle);
            SetFocus(g.Handle);
        }

        public void ExpandAllGroups()
        {
            expanded.UnionWith(groupNodes.Values.Select(g => g.Key));
            Flatten();
        }

        public void CollapseAllGroups()
        {
            CloseEditor();
            expanded.Clear();
            Flatten();
            FocusVisibleParent();
        }

        public void MakeRowVisible(int rowHandle)
        {
            ExpandParents(rowHandle);
            Flatten();
            EnsureVisible(rowHandle);
        }

        private int RowHeight => (grid?.Font.Height ?? 13) + 6;
        private int PageRows => grid == null ? 1 : Math.Max(1, grid.RowsArea.Height / RowHeight - 1);

        private void EnsureVisible(int rowHandle)
        {
            int i = rows.IndexOf(rowHandle);
            if (i < 0) return;
            if (i < top) top = i;
            else if (i >= top + PageRows) top = i - PageRows + 1;
            UpdateScroll();
        }

        internal void UpdateScroll()
        {
            if (grid == null) return;
            top = Math.Max(0, Math.Min(top, rows.Count - PageRows));
            var sb = grid.scrollBar;
            sb.Maximum = Math.Max(0, rows.Count - 1);
            sb.LargeChange = PageRows;
            sb.Enabled = rows.Count > PageRows;
            if (sb.Value != top) sb.Value = top;
        }

        internal void ScrollTo(int value)
        {
            int old = top;
            top = value;
            UpdateScroll();
            if (old == top) return;
            CloseEditor();
            grid.Invalidate();
        }

        // ---- painting and hit testing

        private List<(GridColumn Col, int X, int W)> ColumnLayout()
        {
            var a = grid.RowsArea;
            var cols = ShownColumns();
            int x = a.Left + groups.Count * Indent, avail = a.Right - x, total = Math.Max(1, cols.Sum(c => Math.Max(1, c.Width)));
            var result = new List<(GridColumn, int, int)>();
            for (int i = 0; i < cols.Count; i++)
            {
                int w = i == cols.Count - 1 ? a.Right - x : Math.Max(1, cols[i].Width) * avail / total;
                result.Add((cols[i], x, w));
                x += w;
            }
            return result;
        }

        private string CellText(int rowHandle, GridColumn column)
        {
            var s = Convert.ToString(Read(GetRow(rowHandle), column.FieldName)) ?? "";
            return column.ColumnEdit is RepositoryItemTextEdit t && t.UseSystemPasswordChar ? new string('●', s.Length) : s;
        }

        internal void Paint(Graphics g)
        {
            var a = grid.RowsArea;
            int rh = RowHeight, indent = groups.Count * Indent;
            var font = grid.Font;
            if (boldFont == null || !boldFont.FontFamily.Equals(font.FontFamily) || boldFont.Size != font.Size)
            {
                boldFont?.Dispose();
                boldFont = new Font(font, FontStyle.Bold);
            }
            var layout = ColumnLayout();
            g.SetClip(a);
            g.FillRectangle(SystemBrushes.Control, a.Left, a.Top, a.Width, rh);
            foreach (var (c, x, w) in layout)
            {
                TextRenderer.DrawText(g, c.Caption ?? c.FieldName, font, new Rectangle(x + 3, a.Top, w - 6, rh), SystemColors.ControlText, Flags);
                g.DrawLine(Pens.Silver, x + w - 1, a.Top, x + w - 1, a.Top + rh);
            }
            g.DrawLine(Pens.Gray, a.Left, a.Top + rh - 1, a.Right, a.Top + rh - 1);
            for (int i = top, y = a.Top + rh; i < rows.Count && y < a.Bottom; i++, y += rh)
            {
                int h = rows[i];
                bool foc = h == focused, sel = selected.Contains(h) && OptionsSelection.MultiSelect;
                if (h == NewRow)
                {
                    TextRenderer.DrawText(g, NewItemRowText, font, new Rectangle(a.Left + indent + 3, y, a.Width, rh), Color.Gray, Flags);
                }
                else if (h < 0)
                {
                    PaintGroupRow(g, groupNodes[h], new Rectangle(a.Left, y, a.Width, rh), foc, sel);
                    continue;
                }
                else
                {
                    var back = foc ? SystemColors.Highlight : sel ? SelColor
                        : OptionsView.EnableAppearanceEvenRow && i % 2 == 1 ? EvenColor : SystemColors.Window;
                    using (var b = new SolidBrush(back)) g.FillRectangle(b, a.Left + indent, y, a.Width - indent, rh);
                    foreach (var (c, x, w) in layout)
                    {
                        TextRenderer.DrawText(g, CellText(h, c), font, new Rectangle(x + 3, y, w - 6, rh),
                            foc ? SystemColors.HighlightText : SystemColors.WindowText, Flags);
                        g.DrawLine(Pens.Gainsboro, x + w - 1, y, x + w - 1, y + rh);
                    }
                }
                g.DrawLine(Pens.Gainsboro, a.Left + indent, y + rh - 1, a.Right, y + rh - 1);
            }
            g.ResetClip();
        }

        private void PaintGroupRow(Graphics g, Node node, Rectangle bounds, bool foc, bool sel)
        {
            var valueText = Convert.ToString(node.Value) ?? "";
            var info = new GridGroupRowInfo
            {
                Column = node.Column, EditValue = node.Value, GroupValueText = valueText, RowHandle = node.Handle, Bounds = bounds, Level = node.Level,
                GroupText = string.Format(GroupFormat ?? "{1}", node.Column.Caption ?? node.Column.FieldName, valueText, "")
            };
            bool open = expanded.Contains(node.Key);
            var e = new RowObjectCustomDrawEventArgs(node.Handle, info, g, bounds, () =>
            {
                using (var b = new SolidBrush(foc ? SystemColors.Highlight : sel ? SelColor : Color.FromArgb(228, 233, 240))) g.FillRectangle(b, bounds);
                int x = bounds.Left + node.Level * Indent + 4, y = bounds.Top + (bounds.Height - 9) / 2;
                g.FillRectangle(Brushes.White, x, y, 8, 8);
                g.DrawRectangle(Pens.Gray, x, y, 8, 8);
                g.DrawLine(Pens.Black, x + 2, y + 4, x + 6, y + 4);
                if (!open) g.DrawLine(Pens.Black, x + 4, y + 2, x + 4, y + 6);
                TextRenderer.DrawText(g, info.GroupText, boldFont, new Rectangle(x + 14, bounds.Top, Math.Max(0, bounds.Right - x - 14), bounds.Height),
                    foc ? SystemColors.HighlightText : SystemColors.WindowText, Flags);
                g.DrawLine(Pens.Silver, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
            });
            CustomDrawGroupRow?.Invoke(this, e);
            if (!e.Handled && !e.Drawn) e.DefaultDraw();
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            var hi = new GridHitInfo();
            if (grid == null) return hi;
            var a = grid.RowsArea;
            int rh = RowHeight;
            if (!a.Contains(point)) return hi;
            var col = ColumnLayout().FirstOrDefault(c => point.X >= c.X && point.X < c.X + c.W).Col;
            if (point.Y < a.Top + rh)
            {
                hi.InHeader = true;
                hi.Column = col;
                return hi;
            }
            int i = top + (point.Y - a.Top - rh) / rh;
            if (i >= rows.Count) return hi;
            int h = rows[i];
            hi.RowHandle = h;
            hi.InRow = true;
            if (IsGroupRow(h))
            {
                int x = a.Left + groupNodes[h].Level * Indent;
                hi.InGroupRow = true;
                hi.InExpander = point.X >= x && point.X < x + Indent;
            }
            else if (h >= 0)
            {
                hi.InDataRow = true;
                hi.Column = col;
                hi.InRowCell = col != null;
            }
            return hi;
        }

        // ---- input

        internal void HandleMouseDown(MouseEventArgs e)
        {
            CloseEditor();
            var hi = CalcHitInfo(e.Location);
            int h = hi.RowHandle;
            if (!hi.InRow) return;
            if (h == NewRow)
            {
                AddNewRow();
                ShowEditor(focused, ShownColumns().FirstOrDefault());
                return;
            }
            var mods = Control.ModifierKeys;
            if (OptionsSelection.MultiSelect && (mods & Keys.Control) != 0)
            {
                if (!selected.Remove(h)) selected.Add(h);
                anchor = h;
            }
            else if (OptionsSelection.MultiSelect && (mods & Keys.Shift) != 0)
            {
                SelectRange(anchor, h);
            }
            else
            {
                Select(h);
            }
            if (hi.Column != null) focusedColumn = hi.Column;
            SetFocus(h);
            if (hi.InExpander && e.Clicks == 1) SetExpanded(h, !expanded.Contains(groupNodes[h].Key));
            else if (hi.InRowCell && e.Clicks == 1) ShowEditor(h, hi.Column);
        }

        internal void HandleDoubleClick(MouseEventArgs e)
        {
            var hi = CalcHitInfo(e.Location);
            if (hi.InGroupRow && !hi.InExpander) SetExpanded(hi.RowHandle, !expanded.Contains(groupNodes[hi.RowHandle].Key));
            var a = grid.RowsArea;
            if (a.Contains(e.Location) && e.Y >= a.Top + RowHeight)
                DoubleClick?.Invoke(this, new DXMouseEventArgs(e.Button, 2, e.X, e.Y, 0));
        }

        internal void HandleRightClick(Point point)
        {
            CloseEditor();
            var hi = CalcHitInfo(point);
            if (hi.InRow && hi.RowHandle != NewRow)
            {
                if (!selected.Contains(hi.RowHandle)) Select(hi.RowHandle);
                SetFocus(hi.RowHandle);
            }
            var type = hi.InGroupRow ? GridMenuType.Group : hi.InDataRow ? GridMenuType.Row : hi.InHeader ? GridMenuType.Column : GridMenuType.User;
            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(hi, type, point));
        }

        internal void HandleKey(KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
            if (e.Handled) return;
            int i = rows.IndexOf(focused);
            switch (e.KeyCode)
            {
                case Keys.Up: MoveTo(i - 1, e.Shift); break;
                case Keys.Down: MoveTo(i + 1, e.Shift); break;
                case Keys.PageUp: MoveTo(i - PageRows, e.Shift); break;
                case Keys.PageDown: MoveTo(i + PageRows, e.Shift); break;
                case Keys.Home: MoveTo(0, e.Shift); break;
                case Keys.End: MoveTo(int.MaxValue, e.Shift); break;
                case Keys.Left: case Keys.Subtract: SetExpanded(focused, false); break;
                case Keys.Right: case Keys.Add: SetExpanded(focused, true); break;
                case Keys.Enter: case Keys.F2:
                    if (IsGroupRow(focused)) SetExpanded(focused, !expanded.Contains(groupNodes[focused].Key));
                    else ShowEditor(focused, focusedColumn ?? ShownColumns().FirstOrDefault());
                    break;
                default: return;
            }
            e.Handled = true;
        }

        private void MoveTo(int index, bool shift)
        {
            int last = rows.Count - (rows.Count > 0 && rows[rows.Count - 1] == NewRow ? 2 : 1);
            if (last < 0) return;
            int h = rows[Math.Max(0, Math.Min(index, last))];
            if (shift && OptionsSelection.MultiSelect) SelectRange(anchor, h);
            else Select(h);
            SetFocus(h);
        }

        // ---- editing

        private void ShowEditor(int rowHandle, GridColumn column)
        {
            // Every editable column gets a plain text box in this stub. Only a
            // RepositoryItemTextEdit's password character and maximum length are applied.
            // DevExpress opens the in-place editor of the column's ColumnEdit repository item,
            // such as a combo box or check edit.
            if (!OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !IsDataRow(rowHandle) || column == null) return;
            CloseEditor();
            EnsureVisible(rowHandle);
            var cell = ColumnLayout().FirstOrDefault(c => c.Col == column);
            int i = rows.IndexOf(rowHandle) - top, y = grid.RowsArea.Top + RowHeight * (i + 1);
            if (cell.Col == null || i < 0) return;
            editRow = list[rowHandle];
            editCol = column;
            editOrig = Convert.ToString(Read(editRow, column.FieldName)) ?? "";
            var box = new EditorBox { Bounds = new Rectangle(cell.X, y, cell.W, RowHeight), Text = editOrig };
            if (column.ColumnEdit is RepositoryItemTextEdit t)
            {
                if (t.UseSystemPasswordChar) box.PasswordChar = '●';
                if (t.MaxLength > 0) box.MaxLength = t.MaxLength;
            }
            box.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape) HideEditor();
                else if (e.KeyCode == Keys.Enter) CloseEditor();
                else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    CloseEditor();
                    MoveTo(rows.IndexOf(focused) + (e.KeyCode == Keys.Up ? -1 : 1), false);
                }
                else return;
                e.Handled = e.SuppressKeyPress = true;
            };
            box.Leave += (s, e) => CloseEditor();
            editor = box;
            grid.Controls.Add(box);
            box.BringToFront();
            box.Focus();
            box.SelectAll();
        }

        private void RemoveEditor(TextBox box)
        {
            if (box.Focused) grid.Focus();
            box.Visible = false;
            if (grid.IsHandleCreated) grid.BeginInvoke(new Action(() => DropEditor(box)));
            else DropEditor(box);
        }

        private void DropEditor(TextBox box)
        {
            grid.Controls.Remove(box);
            box.Dispose();
        }

        private void HideEditor()
        {
            if (editor == null) return;
            var box = editor;
            editor = null;
            RemoveEditor(box);
        }

        public bool PostEditor()
        {
            // Text goes back to the row only through SetRowCellValue, which converts it with the
            // property's type converter. A conversion failure is not caught here.
            if (editor != null && editor.Text != editOrig)
            {
                editOrig = editor.Text;
                int h = IndexOf(editRow);
                if (h != Invalid) SetRowCellValue(h, editCol, editOrig);
            }
            // This stub always returns true, even when no value was written. DevExpress returns
            // false when the editor's value fails validation.
            return true;
        }

        public void CloseEditor()
        {
            PostEditor();
            HideEditor();
        }

        public bool UpdateCurrentRow()
        {
            CloseEditor();
            // This always returns true. DevExpress returns false when the row fails validation.
            return true;
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            var row = GetRow(rowHandle);
            var pd = row == null ? null : TypeDescriptor.GetProperties(row).Find(column.FieldName, false);
            if (pd == null || pd.IsReadOnly) return;
            if (value != null && !pd.PropertyType.IsInstanceOfType(value)) value = pd.Converter.ConvertFrom(value);
            pd.SetValue(row, value);
            grid?.Invalidate();
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        public void AddNewRow()
        {
            CloseEditor();
            var bl = grid?.DataSource as IBindingList ?? list as IBindingList;
            if (bl == null) return;
            var row = bl.AddNew();
            (bl as ICancelAddNew)?.EndNew(bl.IndexOf(row));
            if (pending) DataChanged(false, false);
            FocusedRowHandle = IndexOf(row);
        }

        public void DeleteRow(int rowHandle)
        {
            if (!IsDataRow(rowHandle)) return;
            HideEditor();
            var l = grid.DataSource as IList ?? list;
            l.RemoveAt(rowHandle);
            if (!(l is IBindingList)) DataChanged(true, false);
        }

        // ---- layout

        public void SaveLayoutToXml(string xmlFile)
        {
            // This writes the stub's own small format. A GridLayout root holds the find text, and
            // each column stores field, visibility, visible index, width, group index, sort index
            // and sort order. The layout files that DevExpress writes are a different serialized
            // format with many more view settings, so the two kinds of file cannot be exchanged.
            var shown = ShownColumns();
            new XElement("GridLayout", new XAttribute("Find", findText), Columns.Select(c => new XElement("Column",
                new XAttribute("Field", c.FieldName ?? ""),
                new XAttribute("Visible", order.Contains(c)),
                new XAttribute("VisibleIndex", shown.IndexOf(c)),
                new XAttribute("Width", c.Width),
                new XAttribute("GroupIndex", groups.IndexOf(c)),
                new XAttribute("SortIndex", SortInfo.items.FindIndex(s => s.Column == c)),
                new XAttribute("SortOrder", SortInfo.FirstOrDefault(s => s.Column == c)?.SortOrder ?? ColumnSortOrder.None)))).Save(xmlFile);
        }

        public void RestoreLayoutFromXml(string xmlFile)
        {
            var doc = XElement.Load(xmlFile);
            // Any file whose root element is not GridLayout is rejected with a FormatException,
            // and this includes layouts saved by DevExpress itself.
            if (doc.Name != "GridLayout") throw new FormatException("Not a grid layout: " + xmlFile);
            var saved = doc.Elements("Column").Select(e => new
            {
                Col = Columns[(string)e.Attribute("Field")], Visible = (bool)e.Attribute("Visible"), Index = (int)e.Attribute("VisibleIndex"),
                Width = (int)e.Attribute("Width"), Group = (int)e.Attribute("GroupIndex"), Sort = (int)e.Attribute("SortIndex"),
                Order = (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), (string)e.Attribute("SortOrder"))
            }).Where(x => x.Col != null).ToList();
            var kept = order.Where(c => saved.All(x => x.Col != c)).ToList();
            order.Clear();
            // Saved columns are placed in their stored visible order. Columns that are visible now
            // but have no entry in the file are appended after them.
            order.AddRange(saved.Where(x => x.Visible).OrderBy(x => x.Index < 0 ? int.MaxValue : x.Index).Select(x => x.Col));
            order.AddRange(kept);
            groups.Clear();
            groups.AddRange(saved.Where(x => x.Group >= 0).OrderBy(x => x.Group).Select(x => x.Col));
            wantGroups = groups.Count;
            SortInfo.items.Clear();
            SortInfo.items.AddRange(saved.Where(x => x.Sort >= 0).OrderBy(x => x.Sort).Select(x => new GridColumnSortInfo(x.Col, x.Order)));
            foreach (var x in saved) x.Col.Width = x.Width;
            FindFilterText = (string)doc.Attribute("Find") ?? "";
            DataChanged(false, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) boldFont?.Dispose();
            base.Dispose(disposing);
        }
    }
}
