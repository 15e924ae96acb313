/*
 * Drives the main window end to end through the MainWindow helper. Each test opens FrmMain on a
 * fresh settings folder, clicks ribbon items, presses keys and queues the answers its dialogs will
 * get, then reads the results back from FrmMain's private fields and its BranchStore. Many tests
 * close the form and call Start again on the same folder to prove that saved data, layout or view
 * options survive a restart. Parallel runs are turned off for the assembly because the tests share
 * process-wide state: environment variables, the clipboard and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BranchTest.Tests
{
    /// <summary>Each job of the main window, reached as the user reaches it.</summary>
    public class FrmMainTests
    {
        /// <summary>
        /// Reads the list behind the main grid's binding source. The cast assumes the form binds a
        /// List&lt;ComputerRow&gt;, so changing that data source type breaks every test that uses
        /// this helper.
        /// </summary>
        static List<ComputerRow> Rows(MainWindow w) => (List<ComputerRow>)w.Get<BindingSource>("bsRows").DataSource;

        /// <summary>
        /// Returns the grid's focused row object. Branch rows without a computer come back as
        /// ComputerRow too, with HasComputer false.
        /// </summary>
        static ComputerRow Current(MainWindow w) => (ComputerRow)w.Get<GridView>("gvMain").GetFocusedRow();

        /// <summary>
        /// Caption of the save indicator, which the tests compare with "Unsaved changes" and
        /// "Saved".
        /// </summary>
        static string Dirty(MainWindow w) => w.Get<BarStaticItem>("bsiDirty").Caption;

        /// <summary>A window holding the saved branch Leeds with the computer Till 1 (TeamViewer 123 456 789, AnyDesk 987654321).</summary>
        static MainWindow WithComputer()
        {
            var w = new MainWindow();
            // A string answer is typed into the first editor of the input dialog, which is then
            // confirmed with OK.
            w.Click("bbiNewBranch", "Leeds");
            w.Click("bbiNewComputer", "Till 1");
            w.Get<TextEdit>("txtTvId").EditValue = "123 456 789";
            w.Get<TextEdit>("txtTvPassword").EditValue = "tv secret";
            w.Get<TextEdit>("txtAdId").EditValue = "987654321";
            w.Get<TextEdit>("txtAdPassword").EditValue = "ad secret";
            // Saving here means each test starts clean, so any later "Unsaved changes" or close
            // prompt comes only from that test's own edits. Later tests depend on these IDs and
            // passwords, for example FindId and the Connect log.
            w.Key(Keys.Control | Keys.S);
            return w;
        }

        [Fact]
        public void StartCreatesDatabaseAndNewRecordsSurviveSaveAndRestart()
        {
            using (var w = new MainWindow())
            {
                // An empty grid on the tests' server shows that the first start created a new,
                // empty database.
                Assert.Equal("SQL: tests / BranchSupport", w.Get<BarStaticItem>("bsiServer").Caption);
                Assert.Empty(Rows(w));
                w.Click("bbiNewBranch", "Leeds");
                w.Click("bbiNewComputer", "Till 1");
                // A name made only of spaces is answered, and the check after restart shows it
                // created no computer.
                w.Click("bbiNewComputer", "  ");
                w.Click("bbiNewBranch", DialogResult.Cancel);
                Assert.Equal("Unsaved changes", Dirty(w));
                w.Key(Keys.Control | Keys.S);
                Assert.Equal("Saved", Dirty(w));
                // Close, then Start on the same folder, so the next assertions read what the
                // database kept rather than what is in memory.
                w.Form.Close();
                w.Start();
                // Only Leeds/Till 1 is listed, which shows that neither the blank name nor the
                // cancelled branch dialog added a record.
                Assert.Equal(new[] { "Leeds/Till 1" }, Rows(w).Select(r => r.Branch + "/" + r.Computer));
                Assert.Equal("1 computer", w.Status);
            }
        }

        [Fact]
        public void DetailEditsMarkDirtyAndAGroupChangeRegroups()
        {
            using (var w = WithComputer())
            {
                w.Get<TextEdit>("txtPcName").EditValue = "Till 2";
                w.Get<TextEdit>("txtBranchTel").EditValue = "0113 000";
                // Pump lets the editors' change events reach the focused row before it is read.
                w.Pump();
                Assert.Equal("Unsaved changes", Dirty(w));
                Assert.Equal("Till 2", Current(w).Computer);
                Assert.Equal("0113 000", Current(w).BranchTel);
                w.Get<ComboBoxEdit>("cboGroup").EditValue = "North";
                // The private regrouping step is called directly, then the focused row's Group
                // cell is checked.
                w.Call("RegroupIfNeeded");
                Assert.Equal("North", w.Get<GridView>("gvMain").GetFocusedRowCellValue(w.Get<GridColumn>("colGroup")));
                w.Key(Keys.Control | Keys.S);
                w.Form.Close();
                w.Start();
                // After the restart the single row carries every edited field, group included.
                Assert.Equal("North/Leeds/0113 000/Till 2", string.Join("/", Rows(w).Select(r => r.Group + "/" + r.Branch + "/" + r.BranchTel + "/" + r.Computer)));
            }
        }

        [Fact]
        public void LoginsAndRoutersAreAddedEditedAndRemovedWithTheRest()
        {
            using (var w = WithComputer())
            {
                var logins = w.Get<GridView>("gvLogins");
                // AddNewRow focuses the new row, so FocusedRowHandle on the next line is the row
                // to fill.
                logins.AddNewRow();
                logins.SetRowCellValue(logins.FocusedRowHandle, w.Get<GridColumn>("colLoginUserName"), "admin");
                var routers = w.Get<GridView>("gvRouters");
                routers.AddNewRow();
                routers.SetRowCellValue(routers.FocusedRowHandle, w.Get<GridColumn>("colRouterIp"), "10.0.0.1");
                w.Key(Keys.Control | Keys.S);
                w.Form.Close();
                w.Start();
                var row = Current(w);
                // Logins are read per computer and routers per branch, through the store of the
                // restarted form.
                Assert.Equal("admin", w.Store.LoginsOf(row.ComputerItem).Single().UserName);
                Assert.Equal("10.0.0.1", w.Store.RoutersOf(row.BranchItem).Single().Ip);
                // The view is fetched again because Start built a new FrmMain, and the old view
                // belongs to the closed form.
                logins = w.Get<GridView>("gvLogins");
                logins.DeleteRow(logins.FocusedRowHandle);
                w.Key(Keys.Control | Keys.S);
                w.Form.Close();
                w.Start();
                Assert.Empty(w.Store.LoginsOf(Current(w).ComputerItem));
            }
        }

        [Fact]
        public void DeleteComputerThenEmptyBranch()
        {
            using (var w = WithComputer())
            {
                w.Click("bbiNewBranch", "York");
                w.Click("bbiNewComputer", "PC");
                // York and its computer go after a Yes, leaving Leeds as the only branch.
                w.Click("bbiDeleteBranch", DialogResult.Yes);
                Assert.Equal("Leeds", w.Store.Branches.Single().Name);
                // Answering No at the confirmation keeps the computer.
                w.Click("bbiDeleteComputer", DialogResult.No);
                Assert.Single(w.Store.ComputersOf(Current(w).BranchItem));
                // Call queues no answers, so the Yes for the Delete key's confirmation is queued
                // first.
                w.Answer(DialogResult.Yes);
                w.Call("gvMain_KeyDown", w.Get<GridView>("gvMain"), new KeyEventArgs(Keys.Delete));
                // Deleting the branch's last computer leaves a row for the branch alone.
                Assert.False(Current(w).HasComputer);
                // the grid's menu offers Delete Empty Branch on a branch with no computers
                var gv = w.Get<GridView>("gvMain");
                // Scans down the line x = 100, from y = 0 to 399, for the first point over a data
                // row. First throws if the grid shows no data row in that band.
                var point = Enumerable.Range(0, 400).Select(y => new Point(100, y)).First(p => gv.CalcHitInfo(p).InDataRow);
                // Raises the grid's menu event by hand, with hit info for that point, as a
                // right-click would.
                w.Call("gvMain_PopupMenuShowing", gv, new PopupMenuShowingEventArgs(gv.CalcHitInfo(point), GridMenuType.Row, point));
                Assert.Equal(BarItemVisibility.Always, w.Get<BarItem>("bbiDeleteEmptyBranch").Visibility);
                // Closes the popup so it stays open into the next click.
                w.Get<PopupMenu>("popupGrid").Menu.Close();
                w.Click("bbiDeleteEmptyBranch", DialogResult.Yes);
                Assert.Empty(w.Store.Branches);
                Assert.Empty(Rows(w));
            }
        }

        [Fact]
        public void CopyAndMoveComputerToNewBranch()
        {
            using (var w = WithComputer())
            {
                // The Dialog helper fills the target group and branch and presses OK, and Yes
                // answers the prompt that follows. Focus then moves to the copy in York, in group
                // South.
                w.Click("bbiCopyComputerTo", Dialog(d => { Set(d, "cboTargetGroup", "South"); Set(d, "cboTargetBranch", "York"); }), DialogResult.Yes);
                Assert.Equal("York", Current(w).Branch);
                Assert.Equal("South", Current(w).Group);
                // moving into its own branch is refused, then an empty name
                w.Click("bbiMoveComputerTo",
                    Dialog(d => { Set(d, "cboTargetGroup", "South"); Set(d, "cboTargetBranch", "York"); }), DialogResult.OK,
                    Dialog(d => { Set(d, "cboTargetGroup", "Other"); Set(d, "cboTargetBranch", "Leeds"); Set(d, "txtNewName", " "); }), DialogResult.OK,
                    Dialog(d => Set(d, "txtNewName", "Till 9")));
                // The York copy, moved back into Leeds and renamed, sits next to the original. The
                // sort fixes the order of the comparison.
                Assert.Equal(new[] { "Leeds/Till 1", "Leeds/Till 9" }, Rows(w).Where(r => r.HasComputer).Select(r => r.Branch + "/" + r.Computer).OrderBy(s => s));
                // Dialogs keeps the label text of each answered dialog, so the refusal and the
                // name prompt can be checked afterwards.
                Assert.Contains(w.Dialogs, d => d.Contains("already in York"));
                Assert.Contains(w.Dialogs, d => d.Contains("Give the computer a name"));
            }
        }

        [Fact]
        public void GroupsAreCreatedSetRenamedMergedAndDeleted()
        {
            using (var w = WithComputer())
            {
                // Yes puts the focused computer's branch into the new group. The No for South
                // below leaves it where it was.
                w.Click("bbiNewGroup", "North", DialogResult.Yes);
                Assert.Equal("North", Current(w).Group);
                w.Click("bbiNewGroup", "South", DialogResult.No);
                // " south " is matched to the existing South, ignoring the spaces and the case.
                w.Click("bbiSetGroup", " south ");
                Assert.Equal("South", Current(w).Group);
                // Renaming South to "north" merges it into the existing North: the row shows North
                // and South is no longer a group name.
                w.Click("bbiRenameGroup", "South", "north", DialogResult.Yes);
                Assert.Equal("North", Current(w).Group);
                Assert.DoesNotContain("South", w.Store.GroupNames());
                // Deleting North moves its branches to Other, which is then the only group left.
                w.Click("bbiDeleteGroup", "North", DialogResult.Yes);
                Assert.Equal("Other", Current(w).Group);
                Assert.Equal(new[] { "Other" }, w.Store.GroupNames());
            }
        }

        [Fact]
        public void ReloadAsksToDiscardAndClosingAsksToSave()
        {
            using (var w = WithComputer())
            {
                w.Click("bbiNewBranch", "York");
                // F5 with unsaved changes asks first. No keeps the unsaved York, so two branches
                // remain.
                w.Key(Keys.F5, DialogResult.No);
                Assert.Equal(2, w.Store.Branches.Count);
                // Yes discards York and reloads the saved Leeds alone.
                w.Key(Keys.F5, DialogResult.Yes);
                Assert.Single(w.Store.Branches);
                w.Click("bbiNewBranch", "York");
                // Form.Close does not pass through Click, so the answer to the save prompt is
                // queued beforehand. Cancel keeps the form open.
                w.Answer(DialogResult.Cancel);
                w.Form.Close();
                w.Pump();
                Assert.False(w.Form.IsDisposed);
                // Yes saves and lets the close go ahead. The restart below then finds York saved.
                w.Answer(DialogResult.Yes);
                w.Form.Close();
                w.Pump();
                Assert.True(w.Form.IsDisposed);
                w.Start();
                Assert.Equal(2, w.Store.Branches.Count);
            }
        }

        [Fact]
        public void FirstStartOffersDataXmlAndImportsIt()
        {
            // data.xml is placed beside the executable, where the first start looks for it.
            string file = Path.Combine(Application.StartupPath, "data.xml");
            File.WriteAllText(file, "<NewDataSet><Branch><Id>1</Id><Name>Leeds</Name></Branch>" +
                "<Computer><Id>1</Id><BranchId>1</BranchId><Name>Till 1</Name></Computer></NewDataSet>");
            try
            {
                // A null folder gives a fresh settings folder, and the two Yes answers cover the
                // dialogs shown during start.
                using (var w = new MainWindow(null, DialogResult.Yes, DialogResult.Yes))
                {
                    Assert.Equal("Leeds/Till 1", Rows(w).Single().Branch + "/" + Rows(w).Single().Computer);
                    // The imported records are already saved, so the indicator reads Saved and not
                    // Unsaved changes.
                    Assert.Equal("Saved", Dirty(w));
                    Assert.Contains(w.Dialogs, d => d.Contains("Imported 1 branches and 1 computers"));
                }
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void TestAllBranchesLightsEachAndCountsOnline()
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint
            // below.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (var w = WithComputer())
            {
                w.Get<TextEdit>("txtAddress").EditValue = "127.0.0.1";
                w.Get<SpinEdit>("spnPort").EditValue = (decimal)((IPEndPoint)listener.LocalEndpoint).Port;
                // York gets no address, so only Leeds can reach the listener: one of two branches
                // is online.
                w.Click("bbiNewBranch", "York");
                w.Click("bbiTestConnections");
                w.Pump(() => w.Status.Contains("online"));
                Assert.Equal("1 of 2 branches online", w.Status);
                // The new York branch has focus, so its status is the one checked.
                Assert.Equal(ConnectionStatus.Offline, Current(w).BranchItem.Status);
                w.Call("btnTestBranch_Click", null, EventArgs.Empty);
                var label = w.Get<LabelControl>("lblBranchStatus");
                // Waits up to 20 seconds for the single-branch test to replace its Testing text
                // with a result.
                w.Pump(() => !label.Text.Contains("Testing"));
                Assert.Contains("Offline", label.Text);
                w.Get<TextEdit>("txtAddress").EditValue = "localhost";
                // The address editor's button resolves the name and writes the result into the
                // same label.
                w.Call("txtAddress_ButtonClick", null, null);
                w.Pump(() => label.Text.Contains("resolves"));
                Assert.Contains("localhost resolves to <b>127.0.0.1</b>", label.Text);
                w.Get<TextEdit>("txtAddress").EditValue = "no-such-host.invalid";
                w.Call("txtAddress_ButtonClick", null, null);
                // A name that cannot be resolved gives a label starting with the red colour tag.
                w.Pump(() => label.Text.StartsWith("<color=#C62828>"));
                Assert.StartsWith("<color=#C62828>", label.Text);
            }
            listener.Stop();
        }

        [Fact]
        public void ViewOptionsAndLayoutKeptForNextStart()
        {
            using (var w = WithComputer())
            {
                w.Click("bbiNewBranch", "York");
                w.Click("bbiSetGroup", "North");
                // groups sort by name with Other last
                var gv = w.Get<GridView>("gvMain");
                // GetDataRowHandleByGroupRowHandle(-1) gives the first data row under the first
                // group. It is York in North, which shows North sorted ahead of Other.
                Assert.Equal("York", ((ComputerRow)gv.GetRow(gv.GetDataRowHandleByGroupRowHandle(-1))).Branch);
                // The find text "leeds" leaves one visible computer, and the status counts only
                // that one.
                gv.FindFilterText = "leeds";
                w.Pump();
                Assert.Equal("1 computer", w.Status);
                // Only one row index still maps to a data row handle, so the filter really hid the
                // others.
                Assert.Single(Enumerable.Range(0, Rows(w).Count).Where(i => w.Get<GridView>("gvMain").GetRowHandle(i) >= 0));
                Assert.True(w.Get<TextEdit>("txtTvPassword").Properties.UseSystemPasswordChar);
                w.Click("bciShowPasswords");
                Assert.False(w.Get<TextEdit>("txtTvPassword").Properties.UseSystemPasswordChar);
                w.Click("bciShowDetails");
                // Turning details off leaves only the grid's panel visible.
                Assert.Equal(SplitPanelVisibility.Panel1, w.Get<SplitContainerControl>("splitMain").PanelVisibility);
                w.Click("bciGroupByGroup");
                Assert.Equal(-1, w.Get<GridColumn>("colGroup").GroupIndex);
                // No at the close prompt drops the unsaved York, so one row remains after the
                // restart while the grouping choices are kept.
                w.Answer(DialogResult.No);
                w.Form.Close();
                w.Start();
                Assert.False(w.Get<BarCheckItem>("bciGroupByGroup").Checked);
                Assert.True(w.Get<BarCheckItem>("bciGroupByBranch").Checked);
                Assert.Single(Rows(w));
            }
        }

        [Fact]
        public void FindIdTypedOrReadOffAScreenshotFocusesTheComputer()
        {
            using (var w = WithComputer())
            {
                w.Click("bbiNewBranch", "York");
                // The ID is typed without spaces but still finds the computer stored as "123 456
                // 789".
                w.Get<BarEditItem>("beiFindId").EditValue = "123456789";
                w.Call("repoFindId_KeyDown", null, new KeyEventArgs(Keys.Enter));
                Assert.Equal("Till 1", Current(w).Computer);
                w.Get<BarEditItem>("beiFindId").EditValue = "555 555 555";
                w.Call("repoFindId_ButtonClick", null, null);
                Assert.Contains("No computer has the ID 555 555 555", w.Dialogs.Last());

                // Focus goes to the new, computerless Hull row, so the jump to Till 1 after the
                // paste can be seen.
                w.Click("bbiNewBranch", "Hull");
                using (var bitmap = new Bitmap(700, 120))
                using (var g = Graphics.FromImage(bitmap))
                using (var font = new Font(FontFamily.GenericSansSerif, 28))
                {
                    g.Clear(Color.White);
                    g.DrawString("AnyDesk 987 654 321", font, Brushes.Black, 10, 35);
                    // Mono's clipboard carries no bitmaps, so the screenshot goes there as a PNG file.
                    bitmap.Save(Path.Combine(w.Folder, "shot.png"));
                    Clipboard.SetFileDropList(new System.Collections.Specialized.StringCollection { Path.Combine(w.Folder, "shot.png") });
                }
                // Ctrl+Shift+V reads the picture from the clipboard. The wait below covers the
                // asynchronous text reading.
                w.Key(Keys.Control | Keys.Shift | Keys.V);
                w.Pump(() => Current(w).HasComputer);
                // The AnyDesk ID drawn with spaces matches Till 1's AnyDesk ID 987654321.
                Assert.Equal("Till 1", Current(w).Computer);

                // a picture without an ID dropped on the grid says so
                using (var bitmap = new Bitmap(200, 60)) { bitmap.Save(Path.Combine(w.Folder, "blank.png")); }
                var drop = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(w.Folder, "blank.png") });
                // OnDragDrop is protected, so it is invoked by reflection on the grid control with
                // a FileDrop holding the blank picture.
                typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(w.Get<Control>("gridMain"), new object[] { new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
                w.Pump(() => w.Dialogs.Last().StartsWith("No TeamViewer or AnyDesk ID"));
                Assert.StartsWith("No TeamViewer or AnyDesk ID could be read", w.Dialogs.Last());
            }
        }

        [Fact]
        public void ConnectStartsTeamViewerAndAnyDeskAndCopyPutsIdsOnTheClipboard()
        {
            // The log path is passed through an environment variable, and PATH is prefixed with
            // the repository's stubs/RemoteControl folder so programs started by name are looked
            // up there first. The ":" separator is the Unix one.
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("REMOTE_CONTROL_LOG", log);
            Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(Repo, "stubs", "RemoteControl")) + ":" + Environment.GetEnvironmentVariable("PATH"));
            using (var w = WithComputer())
            {
                w.Click("bbiConnect");
                w.Click("bbiConnectAnyDesk");
                // The two programs start asynchronously, so the test waits until both log lines
                // exist.
                w.Pump(() => File.ReadAllLines(log).Length == 2);
                // IDs are passed without spaces. Sorting descending puts the TeamViewer line first
                // whatever order the programs started in.
                Assert.Equal(new[] { "TeamViewer -i 123456789 --Password tv secret", "AnyDesk 987654321 --with-password ad secret" },
                    File.ReadAllLines(log).OrderByDescending(l => l));
                w.Click("bbiCopyId");
                // Copy ID puts the spaced form on the clipboard, not the digits-only form passed
                // to the program.
                Assert.Equal("123 456 789", Clipboard.GetText());
                w.Click("bbiCopyPassword");
                Assert.Equal("tv secret", Clipboard.GetText());
            }
        }

        static string Repo
        {
            get
            {
                var dir = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from the test binaries until a folder containing stubs is found. One
                // must exist in some ancestor.
                while (!Directory.Exists(Path.Combine(dir, "stubs"))) { dir = Path.GetDirectoryName(dir); }
                return dir;
            }
        }

        /// <summary>
        /// Wraps a fill action into a dialog answer. After filling, it presses the dialog's private
        /// btnOk, found by reflection.
        /// </summary>
        static Action<Form> Dialog(Action<Form> fill)
        {
            return d =>
            {
                fill(d);
                ((Button)d.GetType().GetField("btnOk", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(d)).PerformClick();
            };
        }

        /// <summary>
        /// Sets the Text of a private editor field of the dialog, found by its field name.
        /// </summary>
        static void Set(Form dialog, string editor, string text)
        {
            ((BaseEdit)dialog.GetType().GetField(editor, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dialog)).Text = text;
        }
    }
}
