/*
 * Handles the main window's startup, shutdown, grid layout persistence and binding of the main
 * grid and detail panel. Load reads the connection string, builds a BranchStore, loads it with
 * database creation allowed, binds the rows and restores the saved layout; closing commits child
 * grids, asks to save when the store is dirty, then writes the layout. BindRows rebuilds the flat
 * row list from the store and can refocus a given computer or branch. Every focus change goes
 * through ShowDetails, which rebinds the detail editors and child grids while _binding is set and
 * enables only the commands that suit the focused row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace BranchTest
{
    public partial class FrmMain : RibbonForm
    {
        /// <summary>
        /// Caption of every message box this form shows.
        /// </summary>
        private const string AppTitle = "Branch Support";

        /// <summary>
        /// Stays null when Load finds no connection string; the Shown and FormClosing handlers test
        /// for null, so a form closed that early skips the update check and the save prompt.
        /// </summary>
        private BranchStore _store;
        /// <summary>
        /// True only while ShowDetails rebinds the detail editors; its finally block clears it even
        /// when binding throws.
        /// </summary>
        private bool _binding;
        private System.Windows.Forms.Timer _messageTimer;
        /// <summary>
        /// Any non-null value at FormClosed is passed to Updater.RunInstaller after the window has
        /// closed.
        /// </summary>
        private string _updateSetup;
        private bool _checkingUpdates;
        private Computer _loginsOwner;
        private Branch _childOwner;
        private BindingList<ComputerLogin> _logins;
        private BindingList<Router> _routers;
        private BindingList<ClickatellAccount> _sms;

        private IContainer components;
        private RibbonControl ribbonControl;
        private RibbonPage rpHome;
        private RibbonPageGroup rpgConnect;
        private RibbonPageGroup rpgEdit;
        private RibbonPageGroup rpgData;
        private RibbonPageGroup rpgNetwork;
        private RibbonPageGroup rpgView;
        private RibbonPageGroup rpgAppearance;
        private RibbonStatusBar ribbonStatusBar;
        private BarButtonItem bbiConnect;
        private BarButtonItem bbiCopyId;
        private BarButtonItem bbiCopyPassword;
        private BarButtonItem bbiNewBranch;
        private BarButtonItem bbiNewComputer;
        private BarButtonItem bbiDeleteComputer;
        private BarButtonItem bbiDeleteBranch;
        private BarButtonItem bbiSave;
        private BarButtonItem bbiReload;
        private BarButtonItem bbiImportXml;
        private BarButtonItem bbiTestConnections;
        private BarCheckItem bciGroupByGroup;
        private BarCheckItem bciGroupByBranch;
        private BarButtonItem bbiSetGroup;
        private BarButtonItem bbiNewGroup;
        private BarButtonItem bbiRenameGroup;
        private BarButtonItem bbiDeleteGroup;
        private BarButtonItem bbiCopyAnyDeskId;
        private BarButtonItem bbiCopyComputerTo;
        private BarButtonItem bbiMoveComputerTo;
        private BarButtonItem bbiDeleteEmptyBranch;
        private BarButtonItem bbiCheckUpdates;
        private BarStaticItem bsiVersion;
        private RibbonPageGroup rpgUpdates;
        private BarCheckItem bciShowPasswords;
        private BarCheckItem bciShowDetails;
        private BarButtonItem bbiExpandAll;
        private BarButtonItem bbiCollapseAll;
        private SkinDropDownButtonItem skinDropDownButtonItem;
        private SkinPaletteDropDownButtonItem skinPaletteDropDownButtonItem;
        private BarStaticItem bsiCount;
        private BarStaticItem bsiDirty;
        private BarStaticItem bsiServer;
        private PopupMenu popupGrid;
        private SplitContainerControl splitMain;
        private GridControl gridMain;
        private BindingSource bsRows;
        private GridView gvMain;
        private GridColumn colGroup;
        private GridColumn colBranch;
        private GridColumn colComputer;
        private GridColumn colIp;
        private GridColumn colTeamViewerId;
        private GridColumn colTeamViewerPassword;
        private RepositoryItemTextEdit repoPasswordMain;
        private GridColumn colBranchTel;
        private GridColumn colContacts;
        private GridColumn colBranchAddress;
        private LayoutControl layoutDetails;
        private LayoutControlGroup Root;
        private TextEdit txtPcName;
        private BindingSource bsComputer;
        private TextEdit txtPcIp;
        private ButtonEdit txtTvId;
        private ButtonEdit txtTvPassword;
        private SimpleButton btnConnect;
        private ButtonEdit txtAdId;
        private ButtonEdit txtAdPassword;
        private SimpleButton btnConnectAnyDesk;
        private LayoutControlItem itemAdId;
        private LayoutControlItem itemAdPassword;
        private LayoutControlItem itemConnectAnyDesk;
        private BarButtonItem bbiConnectAnyDesk;
        private BarEditItem beiFindId;
        private RepositoryItemButtonEdit repoFindId;
        private BarButtonItem bbiPasteScreenshot;
        private RibbonPageGroup rpgFind;
        private GridColumn colAnyDeskId;
        private GridColumn colRemoteIds;
        private MemoEdit memPcNotes;
        private TextEdit txtBranchName;
        private BindingSource bsBranch;
        private ComboBoxEdit cboGroup;
        private TextEdit txtBranchTel;
        private ButtonEdit txtAddress;
        private SpinEdit spnPort;
        private LabelControl lblBranchStatus;
        private SimpleButton btnTestBranch;
        private MemoEdit memBranchNotes;
        private TextEdit txtContactName1;
        private TextEdit txtContactNo1;
        private TextEdit txtContactName2;
        private TextEdit txtContactNo2;
        private TextEdit txtContactName3;
        private TextEdit txtContactNo3;
        private TextEdit txtContactName4;
        private TextEdit txtContactNo4;
        private GridControl gridLogins;
        private GridView gvLogins;
        private GridColumn colLoginName;
        private GridColumn colLoginUserName;
        private GridColumn colLoginPassword;
        private RepositoryItemTextEdit repoPasswordLogins;
        private GridControl gridRouters;
        private GridView gvRouters;
        private GridColumn colRouterName;
        private GridColumn colRouterIp;
        private GridColumn colRouterUserName;
        private GridColumn colRouterPassword;
        private RepositoryItemTextEdit repoPasswordRouters;
        private GridControl gridSms;
        private GridView gvSms;
        private GridColumn colSmsUserName;
        private GridColumn colSmsPassword;
        private RepositoryItemTextEdit repoPasswordSms;
        private GridColumn colSmsClientId;
        private GridColumn colSmsApiId;
        private LayoutControlGroup lcgComputer;
        private LayoutControlItem itemPcName;
        private LayoutControlItem itemPcIp;
        private LayoutControlItem itemTvId;
        private LayoutControlItem itemTvPassword;
        private LayoutControlItem itemConnect;
        private TabbedControlGroup tabDetails;
        private LayoutControlGroup lcgBranch;
        private LayoutControlItem itemBranchName;
        private LayoutControlItem itemGroup;
        private LayoutControlItem itemBranchTel;
        private LayoutControlItem itemAddress;
        private LayoutControlItem itemPort;
        private LayoutControlItem itemBranchStatus;
        private LayoutControlItem itemTestBranch;
        private LayoutControlItem itemBranchNotes;
        private LayoutControlGroup lcgContacts;
        private LayoutControlItem itemContactName1;
        private LayoutControlItem itemContactNo1;
        private LayoutControlItem itemContactName2;
        private LayoutControlItem itemContactNo2;
        private LayoutControlItem itemContactName3;
        private LayoutControlItem itemContactNo3;
        private LayoutControlItem itemContactName4;
        private LayoutControlItem itemContactNo4;
        private EmptySpaceItem emptyContacts;
        private LayoutControlGroup lcgLogins;
        private LayoutControlItem itemLogins;
        private LayoutControlGroup lcgPcNotes;
        private LayoutControlItem itemPcNotes;
        private LayoutControlGroup lcgRouters;
        private LayoutControlItem itemRouters;
        private LayoutControlGroup lcgSms;
        private LayoutControlItem itemSms;

        /// <summary>
        /// Each read goes through Program.SettingsFolder, which creates the folder if it is
        /// missing, so both restore and save can use the path directly.
        /// </summary>
        private static string LayoutFile
        {
            get { return Path.Combine(Program.SettingsFolder, "grid-layout-v2.xml"); }
        }

        public FrmMain()
        {
            InitializeComponent();
            // Refreshes the count once the form is visible, after Load has already bound the rows.
            Shown += (s, e) => UpdateCount();
            // Skipped when _store is null, which is the case when Load found no connection string
            // and closed the form.
            Shown += async (s, e) =>
            {
                if (_store != null) await CheckForUpdatesAsync(false);
            };
            // Runs after FormClosing, so the save prompt and layout save have already finished
            // before the installer is started.
            FormClosed += (s, e) =>
            {
                if (_updateSetup != null) Updater.RunInstaller(_updateSetup);
            };
            // Leaving the group combo rebuilds the grid when the focused row's group was changed,
            // so the grouping catches up with the edit.
            cboGroup.Leave += (s, e) => RegroupIfNeeded();
        }

        /// <summary>
        /// Null when no data row is focused; the as cast also yields null for anything that is not
        /// a ComputerRow.
        /// </summary>
        private ComputerRow CurrentRow
        {
            get { return gvMain.GetFocusedRow() as ComputerRow; }
        }

        // ---------------------------------------------------------------------

        private void FrmMain_Load(object sender, EventArgs e)
        {
            SetupImages();
            ApplyPasswordMask(true);
            // A missing entry closes the form at once and leaves _store null, which the Shown and
            // FormClosing handlers depend on.
            var connection = ConfigurationManager.ConnectionStrings["BranchSupport"];
            if (connection == null)
            {
                XtraMessageBox.Show(this, "No 'BranchSupport' connection string in the .config file.",
                    AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();
                return;
            }
            _store = new BranchStore(connection.ConnectionString);
            // Every dirty-state change raised by the store refreshes the form through
            // UpdateDirtyState.
            _store.DirtyChanged += (s, a) => UpdateDirtyState();
            bsiServer.Caption = "SQL: " + _store.ServerDescription;
            var version = Updater.CurrentVersion;
            bsiVersion.Caption = "Version " + version.ToString(version.Revision > 0 ? 4 : 3);
            // Passing true lets the store create the database first; on failure the error has
            // already been shown, so the form just closes.
            if (!LoadFromDatabase(true))
            {
                Close();
                return;
            }
            // Layout restore and the import offer run only after a successful load, so both act on
            // a populated grid and store.
            RestoreGridLayout();
            OfferFirstImport();
            // DragEnter shows the copy cursor only when DropImage gets an image from the dragged
            // data; DragDrop calls it again with true and passes any image to FindFromImageAsync.
            gridMain.AllowDrop = true;
            gridMain.DragEnter += (s, a) =>
            {
                a.Effect = DropImage(a.Data, false) != null ? DragDropEffects.Copy : DragDropEffects.None;
            };
            gridMain.DragDrop += async (s, a) =>
            {
                var image = DropImage(a.Data, true);
                if (image != null) await FindFromImageAsync(image);
            };
        }

        /// <summary>
        /// Returns false, after showing the error, when the store cannot be prepared or loaded;
        /// only a successful load rebinds the grid, with no row targeted for focus.
        /// </summary>
        private bool LoadFromDatabase(bool createIfMissing)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (createIfMissing) _store.EnsureDatabase();
                _store.Load();
            }
            catch (Exception ex)
            {
                // Reset before the message box so the dialog does not appear under a wait cursor;
                // the finally block resets it again on every path.
                Cursor = Cursors.Default;
                XtraMessageBox.Show(this,
                    "Could not open the Branch Support database.\r\n\r\n" + ex.Message +
                    "\r\n\r\nCheck the connection string in BranchTest.exe.config.",
                    AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            BindRows(null);
            return true;
        }

        private void OfferFirstImport()
        {
            // Offered only when the store holds no branches and a data.xml file sits in the
            // program's folder; declining leaves the empty database as it is.
            if (_store.Branches.Count > 0) return;
            var file = Path.Combine(Application.StartupPath, "data.xml");
            if (!File.Exists(file)) return;
            if (XtraMessageBox.Show(this,
                    "The database is empty. Import the branches from the old data.xml next to this program?\r\n\r\n" + file,
                    AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                ImportXml(file);
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_store == null) return;
            // Runs before IsDirty is read, so edits still pending in the child grids are taken
            // into account.
            CommitChildGrids();
            if (_store.IsDirty)
            {
                var answer = XtraMessageBox.Show(this, "Save your changes to SQL Server before closing?",
                    AppTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Cancel keeps the form open; No closes without saving but still stores the
                // layout; Yes closes only if SaveChanges reports success.
                if (answer == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if (answer == DialogResult.Yes && !SaveChanges())
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Reached only once closing is certain, so a cancelled close never rewrites the layout
            // file.
            SaveGridLayout();
        }

        // ---------------------------------------------------------------------

        private void RestoreGridLayout()
        {
            // A missing or unreadable layout file is ignored, and the grid keeps the layout set up
            // by InitializeComponent.
            try
            {
                if (File.Exists(LayoutFile)) gvMain.RestoreLayoutFromXml(LayoutFile);
            }
            catch (Exception)
            {
            }
            // Syncs the ribbon check items with whatever grouping the restored layout brought
            // back; a GroupIndex of -1 means the column is not grouped.
            bciGroupByGroup.Checked = colGroup.GroupIndex >= 0;
            bciGroupByBranch.Checked = colBranch.GroupIndex >= 0;
            // Clears any search text brought back with the layout so every row is shown at start.
            gvMain.FindFilterText = string.Empty;
        }

        private void SaveGridLayout()
        {
            try
            {
                // Every failure is swallowed, so a problem writing settings never stops the form
                // from closing.
                Directory.CreateDirectory(Program.SettingsFolder);
                gvMain.SaveLayoutToXml(LayoutFile);
            }
            catch (Exception)
            {
            }
        }

        // ---------------------------------------------------------------------

        private static DevExpress.Utils.Svg.SvgImage Svg(string path)
        {
            // Spaces in resource paths are written as %20 for the image cache lookup, for example
            // "icon builder" becomes "icon%20builder".
            return DevExpress.Images.ImageResourceCache.Default.GetSvgImage(path.Replace(" ", "%20"));
        }

        private void SetupImages()
        {
            bbiConnect.ImageOptions.SvgImage = Svg("svgimages/icon builder/electronics_desktopwindows.svg");
            bbiCopyId.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_copy.svg");
            bbiCopyAnyDeskId.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_copy.svg");
            bbiCopyPassword.ImageOptions.SvgImage = Svg("svgimages/icon builder/security_key.svg");
            bbiNewBranch.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_home.svg");
            bbiNewComputer.ImageOptions.SvgImage = Svg("svgimages/icon builder/electronics_laptopwindows.svg");
            bbiCopyComputerTo.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_send.svg");
            bbiMoveComputerTo.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_arrow2right.svg");
            bbiDeleteComputer.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_trash.svg");
            bbiDeleteBranch.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_deletecircled.svg");
            bbiDeleteEmptyBranch.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_deletecircled.svg");
            bbiSave.ImageOptions.SvgImage = Svg("svgimages/diagramicons/save.svg");
            bbiReload.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_refresh.svg");
            bbiImportXml.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_folderopen.svg");
            bbiCheckUpdates.ImageOptions.SvgImage = Svg("svgimages/dashboards/update.svg");
            bbiTestConnections.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_checkcircled.svg");
            bciGroupByBranch.ImageOptions.SvgImage = Svg("svgimages/dashboards/group.svg");
            bciGroupByGroup.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_folderclose.svg");
            bbiSetGroup.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_label.svg");
            bbiNewGroup.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_addcircled.svg");
            bbiRenameGroup.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_edit.svg");
            bbiDeleteGroup.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_removecircled.svg");
            bbiExpandAll.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_add.svg");
            bbiCollapseAll.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_remove.svg");
            bciShowPasswords.ImageOptions.SvgImage = Svg("svgimages/icon builder/security_visibility.svg");
            bciShowDetails.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_window.svg");
            btnConnect.ImageOptions.SvgImage = Svg("svgimages/icon builder/electronics_desktopwindows.svg");
            btnConnectAnyDesk.ImageOptions.SvgImage = Svg("svgimages/icon builder/electronics_laptopwindows.svg");
            bbiConnectAnyDesk.ImageOptions.SvgImage = Svg("svgimages/icon builder/electronics_laptopwindows.svg");
            bbiPasteScreenshot.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_image.svg");
            btnTestBranch.ImageOptions.SvgImage = Svg("svgimages/icon builder/actions_checkcircled.svg");
            // Editor buttons are addressed by index, so each ButtonEdit must already have the
            // buttons used here or indexing throws.
            var size = new Size(16, 16);
            SetButton(txtTvId.Properties.Buttons[0], "svgimages/icon builder/actions_copy.svg", "Copy TeamViewer ID", size);
            SetButton(txtTvPassword.Properties.Buttons[0], "svgimages/icon builder/security_visibility.svg", "Show / hide passwords", size);
            SetButton(txtTvPassword.Properties.Buttons[1], "svgimages/icon builder/actions_copy.svg", "Copy password", size);
            SetButton(txtAdId.Properties.Buttons[0], "svgimages/icon builder/actions_copy.svg", "Copy AnyDesk ID", size);
            SetButton(txtAdPassword.Properties.Buttons[0], "svgimages/icon builder/actions_copy.svg", "Copy AnyDesk password", size);
            SetButton(txtAddress.Properties.Buttons[0], "svgimages/icon builder/actions_find.svg", "Resolve the host name to an IP address", size);
        }

        private static void SetButton(EditorButton button, string svg, string tip, Size size)
        {
            button.ImageOptions.SvgImage = Svg(svg);
            button.ImageOptions.SvgImageSize = size;
            button.ToolTip = tip;
        }

        // ---------------------------------------------------------------------

        private void BindRows(object focusOn)
        {
            // Commits child grid edits before the row list is rebuilt from the store.
            CommitChildGrids();
            var rows = _store.BuildRows();
            // Locks repainting while the data source is swapped; the finally block unlocks the
            // view even if binding throws.
            gvMain.BeginUpdate();
            try
            {
                bsRows.DataSource = rows;
            }
            finally
            {
                gvMain.EndUpdate();
            }
            if (focusOn != null)
            {
                // The target may be a Computer or a Branch: a row whose computer matches, or a
                // computer-less row of that branch. When a Branch has only computer rows, the
                // fallback takes its first row; for a branch B with rows (B, PC1) and (B, PC2),
                // the first search fails and the second finds (B, PC1).
                var index = rows.FindIndex(r =>
                    r.ComputerItem == focusOn || (r.ComputerItem == null && r.BranchItem == focusOn));
                if (index < 0 && focusOn is Branch)
                    index = rows.FindIndex(r => r.BranchItem == focusOn);
                if (index >= 0)
                {
                    // Converts the list index into a view row handle, because grouping and sorting
                    // make the two differ.
                    var handle = gvMain.GetRowHandle(index);
                    gvMain.MakeRowVisible(handle);
                    gvMain.FocusedRowHandle = handle;
                }
            }
            // Rebuilds the group combo list on every bind, so new or renamed groups appear and
            // removed ones disappear.
            cboGroup.Properties.Items.BeginUpdate();
            cboGroup.Properties.Items.Clear();
            cboGroup.Properties.Items.AddRange(_store.GroupNames());
            cboGroup.Properties.Items.EndUpdate();
            // Details follow whatever row ends up focused, which may be none when the list is
            // empty.
            ShowDetails(CurrentRow);
            UpdateCount();
            UpdateDirtyState();
        }

        private void RegroupIfNeeded()
        {
            var row = CurrentRow;
            if (row == null) return;
            // Compares the value the grid shows in the group column with the row object's Group;
            // they differ after the combo edited the object but before the grid regrouped. The
            // comparison is ordinal, so a change only in case also triggers a rebuild.
            if (string.Equals(gvMain.GetFocusedRowCellValue(colGroup) as string, row.Group, StringComparison.Ordinal))
                return;
            // Refocuses the same computer after the rebuild, or the branch when the row has no
            // computer.
            BindRows(row.HasComputer ? (object)row.ComputerItem : row.BranchItem);
        }

        private void gvMain_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            ShowDetails(CurrentRow);
        }

        private void ShowDetails(ComputerRow row)
        {
            // Commits the child grids while they are still bound to the previous row, so their
            // edits reach that row's objects.
            CommitChildGrids();
            _binding = true;
            try
            {
                var hasRow = row != null;
                var hasComputer = hasRow && row.HasComputer;
                // With no row, the binding sources get the type instead of an object, so the bound
                // editors keep their schema and show empty values.
                bsBranch.DataSource = hasRow ? (object)row.BranchItem : typeof(Branch);
                bsComputer.DataSource = hasComputer ? (object)row.ComputerItem : typeof(Computer);
                // With no row, the whole panel is disabled. A branch without a computer keeps the
                // branch fields editable but disables the computer, logins and PC notes groups.
                layoutDetails.Enabled = hasRow;
                lcgComputer.Enabled = hasComputer;
                lcgLogins.Enabled = hasComputer;
                lcgPcNotes.Enabled = hasComputer;
                // The longer caption appears only for a focused branch that has no computer,
                // pointing to New Computer.
                lcgComputer.Text = hasComputer ? "Computer"
                    : hasRow ? "Computer (this branch has none yet - use New Computer)" : "Computer";
                bbiConnect.Enabled = btnConnect.Enabled = hasComputer;
                bbiConnectAnyDesk.Enabled = btnConnectAnyDesk.Enabled = hasComputer;
                bbiCopyId.Enabled = bbiCopyPassword.Enabled = bbiCopyAnyDeskId.Enabled = hasComputer;
                bbiDeleteComputer.Enabled = bbiCopyComputerTo.Enabled = bbiMoveComputerTo.Enabled = hasComputer;
                // New Computer and Delete Branch need only a branch, so they stay enabled on
                // computer-less rows.
                bbiNewComputer.Enabled = bbiDeleteBranch.Enabled = hasRow;
                // The child grids get null owners when nothing suits them, so logins are unbound
                // whenever the row has no computer.
                BindChildGrids(hasRow ? row.BranchItem : null, hasComputer ? row.ComputerItem : null);
                ShowBranchStatus(hasRow ? row.BranchItem : null);
            }
            finally
            {
                _binding = false;
            }
        }
    }
}
