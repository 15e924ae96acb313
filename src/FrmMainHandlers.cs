/*
 * The main window's remaining handlers: connecting with TeamViewer or AnyDesk, copying IDs and
 * passwords, finding a computer by ID or screenshot, the grid's keys, menu, sort and branch lights,
 * the detail editors and child grids, and the status bar. Connect looks for the remote-control
 * program in its usual Program Files folder, then on the PATH.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace BranchTest
{
    public partial class FrmMain : RibbonForm
    {
        // ----------------------------------------------------------------- connect

        void bbiConnect_ItemClick(object sender, ItemClickEventArgs e) { ConnectTeamViewer(); }
        void btnConnect_Click(object sender, EventArgs e) { ConnectTeamViewer(); }
        void bbiConnectAnyDesk_ItemClick(object sender, ItemClickEventArgs e) { ConnectAnyDesk(); }
        void btnConnectAnyDesk_Click(object sender, EventArgs e) { ConnectAnyDesk(); }

        /// <summary>
        /// A row whose HasComputer is false, such as the placeholder row BuildRows adds for a
        /// branch with no computers, does nothing here or in the other connect and copy commands.
        /// </summary>
        void ConnectTeamViewer()
        {
            var row = CurrentRow;
            if (row == null || !row.HasComputer) { return; }
            string password = row.TeamViewerPassword;
            // The arguments are built from the normalized id inside StartRemote. With a normalized
            // id 123456789 and password pw this gives -i 123456789 --Password "pw"; an empty
            // password leaves the option out, and no input is passed, so standard input is not
            // redirected.
            StartRemote("TeamViewer", row.TeamViewerId, id => "-i " + id + (password.Length > 0 ? " --Password \"" + password + "\"" : string.Empty), null, row);
        }

        void ConnectAnyDesk()
        {
            var row = CurrentRow;
            if (row == null || !row.HasComputer) { return; }
            // AnyDesk reads the password from its standard input.
            string password = row.AnyDeskPassword;
            // The flag and the piped password come together: an empty password drops the flag and
            // passes null, so StartRemote does not redirect standard input.
            StartRemote("AnyDesk", row.AnyDeskId, id => id + (password.Length > 0 ? " --with-password" : string.Empty), password.Length > 0 ? password : null, row);
        }

        void StartRemote(string program, string remoteId, Func<string, string> arguments, string input, ComputerRow row)
        {
            // The id is checked before the program is looked up, so a computer without an ID gets
            // that message even when the program is not installed.
            string id = RemoteIds.Normalize(remoteId);
            if (id.Length == 0)
            {
                XtraMessageBox.Show(this, row.Computer + " has no " + program + " ID.", AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string exe = FindProgram(program);
            if (exe == null)
            {
                XtraMessageBox.Show(this, program + " is not installed: " + program + ".exe is neither under Program Files nor on the PATH.",
                    AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // Redirecting standard input requires UseShellExecute to be false; redirection is
                // requested only when there is input to write.
                var process = Process.Start(new ProcessStartInfo(exe, arguments(id)) { UseShellExecute = false, RedirectStandardInput = input != null });
                if (input != null)
                {
                    // Closing the stream after the single line signals end of input to the started
                    // program.
                    process.StandardInput.WriteLine(input);
                    process.StandardInput.Close();
                }
                // This reports that the program was started, not that the connection succeeded.
                ShowMessage("Connecting to " + row.Computer + " at " + row.Branch + " with " + program);
            }
            catch (Exception ex)
            {
                // Any failure to start the process or to write its input is shown to the user and
                // not passed on.
                XtraMessageBox.Show(this, "Could not start " + program + ".\r\n\r\n" + ex.Message, AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        static string FindProgram(string program)
        {
            string exe = program + ".exe";
            // Candidates are checked in order: the program's folder under Program Files (x86),
            // then under Program Files, then every PATH entry. For TeamViewer the first is
            // <Program Files (x86)>\TeamViewer\TeamViewer.exe. Empty folder paths and empty PATH
            // entries are skipped.
            var folders = new[] { Environment.SpecialFolder.ProgramFilesX86, Environment.SpecialFolder.ProgramFiles }
                .Select(Environment.GetFolderPath).Where(f => f.Length > 0).Select(f => Path.Combine(f, program))
                .Concat((Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(Path.PathSeparator).Where(f => f.Length > 0));
            // FirstOrDefault stops at the first existing file, so an install under Program Files
            // wins over a copy on the PATH; null means none was found.
            return folders.Select(f => Path.Combine(f, exe)).FirstOrDefault(File.Exists);
        }

        // -------------------------------------------------------------------- copy

        void bbiCopyId_ItemClick(object sender, ItemClickEventArgs e) { CopyField(r => r.TeamViewerId, "TeamViewer ID"); }
        /// <summary>
        /// The editor buttons copy the same field as the ribbon items, and CopyField reads it from
        /// CurrentRow, not from the editor's text.
        /// </summary>
        void txtTvId_ButtonClick(object sender, ButtonPressedEventArgs e) { CopyField(r => r.TeamViewerId, "TeamViewer ID"); }
        void bbiCopyAnyDeskId_ItemClick(object sender, ItemClickEventArgs e) { CopyField(r => r.AnyDeskId, "AnyDesk ID"); }
        void txtAdId_ButtonClick(object sender, ButtonPressedEventArgs e) { CopyField(r => r.AnyDeskId, "AnyDesk ID"); }
        void bbiCopyPassword_ItemClick(object sender, ItemClickEventArgs e) { CopyField(r => r.TeamViewerPassword, "TeamViewer password"); }
        void txtAdPassword_ButtonClick(object sender, ButtonPressedEventArgs e) { CopyField(r => r.AnyDeskPassword, "AnyDesk password"); }

        /// <summary>
        /// Button 0 flips bciShowPasswords and leaves applying the mask to that check item's
        /// CheckedChanged handler; any other button copies the password.
        /// </summary>
        void txtTvPassword_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The first button shows or hides the passwords, the second copies this one.
            if (e.Button.Index == 0) { bciShowPasswords.Checked = !bciShowPasswords.Checked; }
            else { CopyField(r => r.TeamViewerPassword, "TeamViewer password"); }
        }

        void CopyField(Func<ComputerRow, string> field, string what)
        {
            var row = CurrentRow;
            if (row == null || !row.HasComputer) { return; }
            string text = field(row);
            // Clipboard.SetText throws on a null or empty string, so a missing value is reported
            // instead and the clipboard keeps its old content.
            if (string.IsNullOrEmpty(text))
            {
                ShowMessage(row.Computer + " has no " + what);
                return;
            }
            Clipboard.SetText(text);
            ShowMessage(what + " of " + row.Computer + " copied");
        }

        // --------------------------------------------------------------------- find

        void repoFindId_ButtonClick(object sender, ButtonPressedEventArgs e) { FindTypedId(sender); }

        void repoFindId_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) { return; }
            // Marking Enter handled stops the editor from processing the key further after the
            // search runs.
            e.Handled = true;
            FindTypedId(sender);
        }

        void FindTypedId(object editor)
        {
            // The ribbon's editor holds what was typed; the item's EditValue may still lag behind.
            string id = editor is BaseEdit edit ? edit.Text : Convert.ToString(beiFindId.EditValue);
            // Text that normalizes to nothing is ignored silently. FindById gets the raw text and
            // leaves matching to MatchesRemoteId, and a miss shows a message because quiet is
            // false.
            if (RemoteIds.Normalize(id).Length > 0) { FindById(id, false); }
        }

        /// <summary>Focus the computer with that TeamViewer or AnyDesk ID; quiet leaves a miss to the caller.</summary>
        bool FindById(string id, bool quiet)
        {
            // The index is a position in the data source list; GetRowHandle maps it to a grid
            // handle, which is invalid when the row is filtered out.
            var rows = (List<ComputerRow>)bsRows.DataSource;
            int index = rows.FindIndex(r => r.MatchesRemoteId(id));
            if (index < 0)
            {
                if (!quiet)
                {
                    XtraMessageBox.Show(this, "No computer has the ID " + RemoteIds.Pretty(id) + ".", AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return false;
            }
            // A search that hides the row is cleared first.
            if (gvMain.GetRowHandle(index) == GridControl.InvalidRowHandle) { gvMain.FindFilterText = string.Empty; }
            // The handle is read again because clearing the search changes which rows are visible.
            int handle = gvMain.GetRowHandle(index);
            gvMain.MakeRowVisible(handle);
            gvMain.FocusedRowHandle = handle;
            ShowMessage("Found " + rows[index].Computer + " at " + rows[index].Branch);
            return true;
        }

        async void bbiPasteScreenshot_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Mono hands a copied file list over as a StringCollection, where DropImage reads a string[].
            var data = Clipboard.GetDataObject();
            // The files are copied into a string[] FileDrop so DropImage sees the same format on
            // every platform.
            if (data?.GetData(DataFormats.FileDrop) is StringCollection files)
            {
                data = new DataObject(DataFormats.FileDrop, files.Cast<string>().ToArray());
            }
            var image = DropImage(data, true);
            if (image == null)
            {
                XtraMessageBox.Show(this, "There is no picture on the clipboard.\r\n\r\nCopy the screenshot with the ID first, then click From Screenshot or press Ctrl+Shift+V.",
                    AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            await FindFromImageAsync(image);
        }

        // --------------------------------------------------------------------- grid

        void gvMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter connects only when a row is focused and is passed on otherwise; Delete is
            // always handled and left to DeleteComputer.
            if (e.KeyCode == Keys.Enter && CurrentRow != null) { e.Handled = true; ConnectTeamViewer(); }
            else if (e.KeyCode == Keys.Delete) { e.Handled = true; DeleteComputer(); }
        }

        void gvMain_DoubleClick(object sender, EventArgs e)
        {
            // Group rows expand and collapse on their own; only a computer row connects.
            var hit = gvMain.CalcHitInfo(e is MouseEventArgs m ? m.Location : gridMain.PointToClient(MousePosition));
            if (hit.InDataRow) { ConnectTeamViewer(); }
        }

        void gvMain_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (!e.HitInfo.InDataRow) { return; }
            // The row under the cursor is focused first, so CurrentRow and every menu command act
            // on the row that was right-clicked.
            gvMain.FocusedRowHandle = e.HitInfo.RowHandle;
            var row = CurrentRow;
            // Delete Empty Branch is offered only when the store holds no computers for that row's
            // branch.
            bbiDeleteEmptyBranch.Visibility = row != null && !_store.ComputersOf(row.BranchItem).Any()
                ? BarItemVisibility.Always : BarItemVisibility.Never;
            popupGrid.ShowPopup(gridMain.PointToScreen(e.Point));
        }

        void gvMain_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            // Other columns keep the grid's default sort because Handled stays false.
            if (e.Column != colGroup) { return; }
            // Other always comes last.
            string a = e.Value1 as string ?? string.Empty, b = e.Value2 as string ?? string.Empty;
            bool otherA = string.Equals(a, Branch.DefaultGroup, StringComparison.OrdinalIgnoreCase);
            bool otherB = string.Equals(b, Branch.DefaultGroup, StringComparison.OrdinalIgnoreCase);
            // Other sorts after everything: comparing Other with North gives 1. Two other names
            // are compared ignoring case in the current culture, and two spellings of Other
            // compare equal.
            e.Result = otherA != otherB ? (otherA ? 1 : -1) : string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
            e.Handled = true;
        }

        void gvMain_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            var info = e.Info as GridGroupRowInfo;
            if (info == null || info.Column != colBranch) { return; }
            // The status is taken from the group's first data row.
            var row = gvMain.GetRow(gvMain.GetDataRowHandleByGroupRowHandle(e.RowHandle)) as ComputerRow;
            // Untested branches, and rows that are not ComputerRow, fall back to default drawing
            // because Handled is not set.
            if (row == null || row.BranchItem.Status == ConnectionStatus.Untested) { return; }
            var status = row.BranchItem.Status;
            // The row is drawn normally first, the dot is painted over it, and Handled stops the
            // grid from drawing it again.
            e.DefaultDraw();
            var color = status == ConnectionStatus.Online ? Color.FromArgb(0x2E, 0x7D, 0x32)
                : status == ConnectionStatus.Offline ? Color.FromArgb(0xC6, 0x28, 0x28) : Color.Gray;
            // The dot is half the row height and at least 6 pixels. For a 20-pixel row it is 10
            // pixels wide, starts 20 pixels left of the right edge and sits 5 pixels down, so it
            // is centered vertically.
            int size = Math.Max(6, e.Bounds.Height / 2);
            using (var brush = new SolidBrush(color))
            {
                e.Graphics.FillEllipse(brush, e.Bounds.Right - size * 2, e.Bounds.Top + (e.Bounds.Height - size) / 2, size, size);
            }
            e.Handled = true;
        }

        /// <summary>
        /// A filter change alters how many computers are visible, so the count is refreshed.
        /// </summary>
        void gvMain_ColumnFilterChanged(object sender, EventArgs e) { UpdateCount(); }

        // ------------------------------------------------------------------ details

        void ComputerEditor_EditValueChanged(object sender, EventArgs e)
        {
            // _binding is set while editors are being filled, so loading a record is not taken for
            // an edit. When bsComputer does not hold a Computer, nothing is marked.
            if (_binding || !(bsComputer.DataSource is Computer computer)) { return; }
            _store.MarkChanged(computer);
            // The grid is repainted so it shows the edited value at once.
            gridMain.Invalidate();
        }

        void BranchEditor_EditValueChanged(object sender, EventArgs e)
        {
            if (_binding || !(bsBranch.DataSource is Branch branch)) { return; }
            _store.MarkChanged(branch);
            gridMain.Invalidate();
        }

        void ChildGrid_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only edits to existing rows are marked here; rows added or removed reach the store
            // through Track.
            if (!_binding && ((GridView)sender).GetRow(e.RowHandle) is IEntity entity) { _store.MarkChanged(entity); }
        }

        void CommitChildGrids()
        {
            foreach (var view in new[] { gvLogins, gvRouters, gvSms })
            {
                // Closing the editor and updating the row push a cell still being edited into its
                // object; otherwise the last typed value would not be in the record yet.
                view.CloseEditor();
                view.UpdateCurrentRow();
            }
        }

        /// <summary>Logins follow the computer, routers and SMS accounts the branch; rows added or removed there join or leave the store.</summary>
        void BindChildGrids(Branch branch, Computer computer)
        {
            // The same computer keeps its list and grid state, while null always rebinds. New
            // logins get the computer's id before they join the store, and the Delete overload is
            // chosen by item type.
            if (computer == null || !ReferenceEquals(_loginsOwner, computer))
            {
                _loginsOwner = computer;
                _logins = computer == null ? null : Track(_store.LoginsOf(computer), l => { l.ComputerId = computer.Id; _store.Add(l); }, _store.Delete);
                gridLogins.DataSource = _logins;
            }
            if (branch == null || !ReferenceEquals(_childOwner, branch))
            {
                _childOwner = branch;
                _routers = branch == null ? null : Track(_store.RoutersOf(branch), r => { r.BranchId = branch.Id; _store.Add(r); }, _store.Delete);
                _sms = branch == null ? null : Track(_store.ClickatellOf(branch), s => { s.BranchId = branch.Id; _store.Add(s); }, _store.Delete);
                gridRouters.DataSource = _routers;
                gridSms.DataSource = _sms;
            }
        }

        static BindingList<T> Track<T>(IEnumerable<T> items, Action<T> added, Action<T> removed)
        {
            // BindingList raises ItemDeleted after the item is already gone, so removals are found
            // by comparing with a snapshot rather than from the event.
            var list = new BindingList<T>(items.ToList());
            var known = list.ToList();
            list.ListChanged += (s, e) =>
            {
                // Other event types, such as ItemChanged or Reset, are ignored, so a callback that
                // edits the new item does not cause another round.
                if (e.ListChangedType != ListChangedType.ItemAdded && e.ListChangedType != ListChangedType.ItemDeleted) { return; }
                foreach (var item in list.Except(known).ToList()) { added(item); }
                foreach (var item in known.Except(list).ToList()) { removed(item); }
                // The snapshot is replaced after each add or delete, so each item is reported
                // once. For example, known [a, b] and list [a] calls removed(b), and known becomes
                // [a].
                known = list.ToList();
            };
            return list;
        }

        // --------------------------------------------------------------- status bar

        void ShowMessage(string text)
        {
            if (_messageTimer == null)
            {
                // The message gives way to the computer count after a few seconds.
                _messageTimer = new Timer(components) { Interval = 6000 };
                // Stopping in Tick makes it fire once, so the message gives way to the count.
                _messageTimer.Tick += (s, e) => { _messageTimer.Stop(); UpdateCount(); };
            }
            // Stopping before starting restarts the six seconds, so a new message gets its full
            // time.
            _messageTimer.Stop();
            bsiCount.Caption = text;
            _messageTimer.Start();
        }

        void UpdateCount()
        {
            // With no list bound, both counts are 0.
            var rows = bsRows.DataSource as List<ComputerRow> ?? new List<ComputerRow>();
            int all = rows.Count(r => r.HasComputer);
            // Placeholder rows for empty branches are not counted. With 12 computers and 5 passing
            // the filter, the caption reads "5 of 12 computers"; when all are shown it reads "12
            // computers", and one reads "1 computer".
            int shown = rows.Where((r, i) => r.HasComputer && gvMain.GetRowHandle(i) != GridControl.InvalidRowHandle).Count();
            bsiCount.Caption = (shown == all ? string.Empty : shown + " of ") + all + (all == 1 ? " computer" : " computers");
        }

        void UpdateDirtyState()
        {
            // Before the store exists, the bar shows Saved.
            bsiDirty.Caption = _store != null && _store.IsDirty ? "Unsaved changes" : "Saved";
        }

        static string Html(string s) { return FrmCopyComputer.Html(s); }
    }
}
