using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BranchTest
{
    public partial class FrmMain : RibbonForm
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            bbiConnect = new DevExpress.XtraBars.BarButtonItem();
            bbiCopyId = new DevExpress.XtraBars.BarButtonItem();
            bbiCopyPassword = new DevExpress.XtraBars.BarButtonItem();
            bbiConnectAnyDesk = new DevExpress.XtraBars.BarButtonItem();
            beiFindId = new DevExpress.XtraBars.BarEditItem();
            repoFindId = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            bbiPasteScreenshot = new DevExpress.XtraBars.BarButtonItem();
            bbiNewBranch = new DevExpress.XtraBars.BarButtonItem();
            bbiNewComputer = new DevExpress.XtraBars.BarButtonItem();
            bbiDeleteComputer = new DevExpress.XtraBars.BarButtonItem();
            bbiDeleteBranch = new DevExpress.XtraBars.BarButtonItem();
            bbiSave = new DevExpress.XtraBars.BarButtonItem();
            bbiReload = new DevExpress.XtraBars.BarButtonItem();
            bbiImportXml = new DevExpress.XtraBars.BarButtonItem();
            bbiTestConnections = new DevExpress.XtraBars.BarButtonItem();
            bciGroupByGroup = new DevExpress.XtraBars.BarCheckItem();
            bciGroupByBranch = new DevExpress.XtraBars.BarCheckItem();
            bbiSetGroup = new DevExpress.XtraBars.BarButtonItem();
            bbiNewGroup = new DevExpress.XtraBars.BarButtonItem();
            bbiRenameGroup = new DevExpress.XtraBars.BarButtonItem();
            bbiDeleteGroup = new DevExpress.XtraBars.BarButtonItem();
            bbiCopyAnyDeskId = new DevExpress.XtraBars.BarButtonItem();
            bbiCopyComputerTo = new DevExpress.XtraBars.BarButtonItem();
            bbiMoveComputerTo = new DevExpress.XtraBars.BarButtonItem();
            bbiDeleteEmptyBranch = new DevExpress.XtraBars.BarButtonItem();
            bbiCheckUpdates = new DevExpress.XtraBars.BarButtonItem();
            bsiVersion = new DevExpress.XtraBars.BarStaticItem();
            bciShowPasswords = new DevExpress.XtraBars.BarCheckItem();
            bciShowDetails = new DevExpress.XtraBars.BarCheckItem();
            bbiExpandAll = new DevExpress.XtraBars.BarButtonItem();
            bbiCollapseAll = new DevExpress.XtraBars.BarButtonItem();
            skinDropDownButtonItem = new DevExpress.XtraBars.SkinDropDownButtonItem();
            skinPaletteDropDownButtonItem = new DevExpress.XtraBars.SkinPaletteDropDownButtonItem();
            bsiCount = new DevExpress.XtraBars.BarStaticItem();
            bsiDirty = new DevExpress.XtraBars.BarStaticItem();
            bsiServer = new DevExpress.XtraBars.BarStaticItem();
            rpHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
            rpgConnect = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rpgFind = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rpgEdit = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rpgData = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rpgNetwork = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rpgView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rpgAppearance = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rpgUpdates = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            popupGrid = new DevExpress.XtraBars.PopupMenu(components);
            splitMain = new DevExpress.XtraEditors.SplitContainerControl();
            gridMain = new DevExpress.XtraGrid.GridControl();
            bsRows = new System.Windows.Forms.BindingSource(components);
            gvMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            colGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            colBranch = new DevExpress.XtraGrid.Columns.GridColumn();
            colComputer = new DevExpress.XtraGrid.Columns.GridColumn();
            colIp = new DevExpress.XtraGrid.Columns.GridColumn();
            colTeamViewerId = new DevExpress.XtraGrid.Columns.GridColumn();
            colAnyDeskId = new DevExpress.XtraGrid.Columns.GridColumn();
            colRemoteIds = new DevExpress.XtraGrid.Columns.GridColumn();
            colTeamViewerPassword = new DevExpress.XtraGrid.Columns.GridColumn();
            repoPasswordMain = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            colBranchTel = new DevExpress.XtraGrid.Columns.GridColumn();
            colContacts = new DevExpress.XtraGrid.Columns.GridColumn();
            colBranchAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            layoutDetails = new DevExpress.XtraLayout.LayoutControl();
            txtPcName = new DevExpress.XtraEditors.TextEdit();
            bsComputer = new System.Windows.Forms.BindingSource(components);
            txtPcIp = new DevExpress.XtraEditors.TextEdit();
            txtTvId = new DevExpress.XtraEditors.ButtonEdit();
            txtTvPassword = new DevExpress.XtraEditors.ButtonEdit();
            btnConnect = new DevExpress.XtraEditors.SimpleButton();
            txtAdId = new DevExpress.XtraEditors.ButtonEdit();
            txtAdPassword = new DevExpress.XtraEditors.ButtonEdit();
            btnConnectAnyDesk = new DevExpress.XtraEditors.SimpleButton();
            memPcNotes = new DevExpress.XtraEditors.MemoEdit();
            txtBranchName = new DevExpress.XtraEditors.TextEdit();
            bsBranch = new System.Windows.Forms.BindingSource(components);
            cboGroup = new DevExpress.XtraEditors.ComboBoxEdit();
            txtBranchTel = new DevExpress.XtraEditors.TextEdit();
            txtAddress = new DevExpress.XtraEditors.ButtonEdit();
            spnPort = new DevExpress.XtraEditors.SpinEdit();
            lblBranchStatus = new DevExpress.XtraEditors.LabelControl();
            btnTestBranch = new DevExpress.XtraEditors.SimpleButton();
            memBranchNotes = new DevExpress.XtraEditors.MemoEdit();
            txtContactName1 = new DevExpress.XtraEditors.TextEdit();
            txtContactNo1 = new DevExpress.XtraEditors.TextEdit();
            txtContactName2 = new DevExpress.XtraEditors.TextEdit();
            txtContactNo2 = new DevExpress.XtraEditors.TextEdit();
            txtContactName3 = new DevExpress.XtraEditors.TextEdit();
            txtContactNo3 = new DevExpress.XtraEditors.TextEdit();
            txtContactName4 = new DevExpress.XtraEditors.TextEdit();
            txtContactNo4 = new DevExpress.XtraEditors.TextEdit();
            gridLogins = new DevExpress.XtraGrid.GridControl();
            gvLogins = new DevExpress.XtraGrid.Views.Grid.GridView();
            colLoginName = new DevExpress.XtraGrid.Columns.GridColumn();
            colLoginUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            colLoginPassword = new DevExpress.XtraGrid.Columns.GridColumn();
            repoPasswordLogins = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            gridRouters = new DevExpress.XtraGrid.GridControl();
            gvRouters = new DevExpress.XtraGrid.Views.Grid.GridView();
            colRouterName = new DevExpress.XtraGrid.Columns.GridColumn();
            colRouterIp = new DevExpress.XtraGrid.Columns.GridColumn();
            colRouterUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            colRouterPassword = new DevExpress.XtraGrid.Columns.GridColumn();
            repoPasswordRouters = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            gridSms = new DevExpress.XtraGrid.GridControl();
            gvSms = new DevExpress.XtraGrid.Views.Grid.GridView();
            colSmsUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            colSmsPassword = new DevExpress.XtraGrid.Columns.GridColumn();
            repoPasswordSms = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            colSmsClientId = new DevExpress.XtraGrid.Columns.GridColumn();
            colSmsApiId = new DevExpress.XtraGrid.Columns.GridColumn();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            lcgComputer = new DevExpress.XtraLayout.LayoutControlGroup();
            itemPcName = new DevExpress.XtraLayout.LayoutControlItem();
            itemPcIp = new DevExpress.XtraLayout.LayoutControlItem();
            itemTvId = new DevExpress.XtraLayout.LayoutControlItem();
            itemTvPassword = new DevExpress.XtraLayout.LayoutControlItem();
            itemConnect = new DevExpress.XtraLayout.LayoutControlItem();
            itemAdId = new DevExpress.XtraLayout.LayoutControlItem();
            itemAdPassword = new DevExpress.XtraLayout.LayoutControlItem();
            itemConnectAnyDesk = new DevExpress.XtraLayout.LayoutControlItem();
            tabDetails = new DevExpress.XtraLayout.TabbedControlGroup();
            lcgBranch = new DevExpress.XtraLayout.LayoutControlGroup();
            itemBranchName = new DevExpress.XtraLayout.LayoutControlItem();
            itemGroup = new DevExpress.XtraLayout.LayoutControlItem();
            itemBranchTel = new DevExpress.XtraLayout.LayoutControlItem();
            itemAddress = new DevExpress.XtraLayout.LayoutControlItem();
            itemPort = new DevExpress.XtraLayout.LayoutControlItem();
            itemBranchStatus = new DevExpress.XtraLayout.LayoutControlItem();
            itemTestBranch = new DevExpress.XtraLayout.LayoutControlItem();
            itemBranchNotes = new DevExpress.XtraLayout.LayoutControlItem();
            lcgContacts = new DevExpress.XtraLayout.LayoutControlGroup();
            itemContactName1 = new DevExpress.XtraLayout.LayoutControlItem();
            itemContactNo1 = new DevExpress.XtraLayout.LayoutControlItem();
            itemContactName2 = new DevExpress.XtraLayout.LayoutControlItem();
            itemContactNo2 = new DevExpress.XtraLayout.LayoutControlItem();
            itemContactName3 = new DevExpress.XtraLayout.LayoutControlItem();
            itemContactNo3 = new DevExpress.XtraLayout.LayoutControlItem();
            itemContactName4 = new DevExpress.XtraLayout.LayoutControlItem();
            itemContactNo4 = new DevExpress.XtraLayout.LayoutControlItem();
            emptyContacts = new DevExpress.XtraLayout.EmptySpaceItem();
            lcgLogins = new DevExpress.XtraLayout.LayoutControlGroup();
            itemLogins = new DevExpress.XtraLayout.LayoutControlItem();
            lcgPcNotes = new DevExpress.XtraLayout.LayoutControlGroup();
            itemPcNotes = new DevExpress.XtraLayout.LayoutControlItem();
            lcgRouters = new DevExpress.XtraLayout.LayoutControlGroup();
            itemRouters = new DevExpress.XtraLayout.LayoutControlItem();
            lcgSms = new DevExpress.XtraLayout.LayoutControlGroup();
            itemSms = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitMain.Panel1)).BeginInit();
            splitMain.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitMain.Panel2)).BeginInit();
            splitMain.Panel2.SuspendLayout();
            splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repoPasswordMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repoFindId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutDetails)).BeginInit();
            layoutDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtPcName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsComputer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPcIp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTvId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTvPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtAdId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtAdPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(memPcNotes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtBranchName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsBranch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cboGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtBranchTel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spnPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(memBranchNotes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtContactName1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtContactNo1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtContactName2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtContactNo2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtContactName3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtContactNo3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtContactName4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtContactNo4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridLogins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvLogins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repoPasswordLogins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridRouters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvRouters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repoPasswordRouters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridSms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvSms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repoPasswordSms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgComputer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemPcName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemPcIp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemTvId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemTvPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemAdId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemAdPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemConnectAnyDesk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tabDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgBranch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemBranchName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemBranchTel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemBranchStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemTestBranch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemBranchNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemContactName1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemContactNo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemContactName2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemContactNo2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemContactName3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemContactNo3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemContactName4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemContactNo4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptyContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgLogins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemLogins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgPcNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemPcNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgRouters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemRouters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgSms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemSms)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.bbiConnect,
            this.bbiCopyId,
            this.bbiCopyPassword,
            this.bbiNewBranch,
            this.bbiNewComputer,
            this.bbiDeleteComputer,
            this.bbiDeleteBranch,
            this.bbiSave,
            this.bbiReload,
            this.bbiImportXml,
            this.bbiTestConnections,
            this.bciGroupByBranch,
            this.bciShowPasswords,
            this.bciShowDetails,
            this.bbiExpandAll,
            this.bbiCollapseAll,
            this.skinDropDownButtonItem,
            this.skinPaletteDropDownButtonItem,
            this.bsiCount,
            this.bsiDirty,
            this.bsiServer,
            this.bciGroupByGroup,
            this.bbiSetGroup,
            this.bbiConnectAnyDesk,
            this.beiFindId,
            this.bbiPasteScreenshot,
            this.bbiNewGroup,
            this.bbiRenameGroup,
            this.bbiDeleteGroup,
            this.bbiCopyAnyDeskId,
            this.bbiCopyComputerTo,
            this.bbiMoveComputerTo,
            this.bbiDeleteEmptyBranch,
            this.bbiCheckUpdates,
            this.bsiVersion});
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 37;
            this.ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repoFindId});
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpHome});
            this.ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2019;
            this.ribbonControl.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.Size = new System.Drawing.Size(1384, 127);
            this.ribbonControl.StatusBar = this.ribbonStatusBar;
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // bbiConnect
            // 
            this.bbiConnect.Caption = "Connect";
            this.bbiConnect.Hint = "Open TeamViewer to the selected computer (Enter or double-click)";
            this.bbiConnect.Id = 1;
            this.bbiConnect.Name = "bbiConnect";
            this.bbiConnect.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiConnect_ItemClick);
            // 
            // bbiCopyId
            // 
            this.bbiCopyId.Caption = "Copy ID";
            this.bbiCopyId.Hint = "Copy the TeamViewer ID";
            this.bbiCopyId.Id = 2;
            this.bbiCopyId.Name = "bbiCopyId";
            this.bbiCopyId.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCopyId_ItemClick);
            // 
            // bbiCopyPassword
            // 
            this.bbiCopyPassword.Caption = "Copy Password";
            this.bbiCopyPassword.Hint = "Copy the TeamViewer password";
            this.bbiCopyPassword.Id = 3;
            this.bbiCopyPassword.Name = "bbiCopyPassword";
            this.bbiCopyPassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCopyPassword_ItemClick);
            // 
            // bbiConnectAnyDesk
            // 
            this.bbiConnectAnyDesk.Caption = "AnyDesk";
            this.bbiConnectAnyDesk.Hint = "Open AnyDesk to the selected computer";
            this.bbiConnectAnyDesk.Id = 25;
            this.bbiConnectAnyDesk.Name = "bbiConnectAnyDesk";
            this.bbiConnectAnyDesk.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiConnectAnyDesk.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiConnectAnyDesk_ItemClick);
            // 
            // beiFindId
            // 
            this.beiFindId.Caption = "ID";
            this.beiFindId.Edit = this.repoFindId;
            this.beiFindId.EditWidth = 170;
            this.beiFindId.Hint = "Type or paste a TeamViewer / AnyDesk ID (spaces don\'t matter) and press Enter";
            this.beiFindId.Id = 26;
            this.beiFindId.Name = "beiFindId";
            // 
            // repoFindId
            // 
            this.repoFindId.AutoHeight = false;
            this.repoFindId.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search)});
            this.repoFindId.Name = "repoFindId";
            this.repoFindId.NullValuePrompt = "e.g. 1 234 567 890";
            this.repoFindId.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repoFindId_ButtonClick);
            this.repoFindId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repoFindId_KeyDown);
            // 
            // bbiPasteScreenshot
            // 
            this.bbiPasteScreenshot.Caption = "From Screenshot";
            this.bbiPasteScreenshot.Hint = "Copy the client\'s TeamViewer / AnyDesk screenshot, then click here (or Ctrl+Shift" +
    "+V). You can also drop the picture on the grid.";
            this.bbiPasteScreenshot.Id = 27;
            this.bbiPasteScreenshot.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.V));
            this.bbiPasteScreenshot.Name = "bbiPasteScreenshot";
            this.bbiPasteScreenshot.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiPasteScreenshot.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPasteScreenshot_ItemClick);
            // 
            // bbiNewBranch
            // 
            this.bbiNewBranch.Caption = "New Branch";
            this.bbiNewBranch.Id = 4;
            this.bbiNewBranch.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.N));
            this.bbiNewBranch.Name = "bbiNewBranch";
            this.bbiNewBranch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNewBranch_ItemClick);
            // 
            // bbiNewComputer
            // 
            this.bbiNewComputer.Caption = "New Computer";
            this.bbiNewComputer.Id = 5;
            this.bbiNewComputer.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
            this.bbiNewComputer.Name = "bbiNewComputer";
            this.bbiNewComputer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNewComputer_ItemClick);
            // 
            // bbiDeleteComputer
            // 
            this.bbiDeleteComputer.Caption = "Delete Computer";
            this.bbiDeleteComputer.Id = 6;
            this.bbiDeleteComputer.Name = "bbiDeleteComputer";
            this.bbiDeleteComputer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDeleteComputer_ItemClick);
            // 
            // bbiDeleteBranch
            // 
            this.bbiDeleteBranch.Caption = "Delete Branch";
            this.bbiDeleteBranch.Id = 7;
            this.bbiDeleteBranch.Name = "bbiDeleteBranch";
            this.bbiDeleteBranch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDeleteBranch_ItemClick);
            // 
            // bbiSave
            // 
            this.bbiSave.Caption = "Save";
            this.bbiSave.Hint = "Save changes to SQL Server (Ctrl+S)";
            this.bbiSave.Id = 8;
            this.bbiSave.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.bbiSave.Name = "bbiSave";
            this.bbiSave.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSave_ItemClick);
            // 
            // bbiReload
            // 
            this.bbiReload.Caption = "Reload";
            this.bbiReload.Hint = "Reload from SQL Server (F5)";
            this.bbiReload.Id = 9;
            this.bbiReload.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            this.bbiReload.Name = "bbiReload";
            this.bbiReload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiReload_ItemClick);
            // 
            // bbiImportXml
            // 
            this.bbiImportXml.Caption = "Import data.xml";
            this.bbiImportXml.Hint = "Import branches from the old Branch Support data.xml";
            this.bbiImportXml.Id = 10;
            this.bbiImportXml.Name = "bbiImportXml";
            this.bbiImportXml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiImportXml_ItemClick);
            // 
            // bbiTestConnections
            // 
            this.bbiTestConnections.Caption = "Test All Branches";
            this.bbiTestConnections.Hint = "Check every branch address and port is reachable";
            this.bbiTestConnections.Id = 11;
            this.bbiTestConnections.Name = "bbiTestConnections";
            this.bbiTestConnections.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbiTestConnections.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiTestConnections_ItemClick);
            // 
            // bciGroupByBranch
            // 
            this.bciGroupByBranch.BindableChecked = true;
            this.bciGroupByBranch.Caption = "Group by Branch";
            this.bciGroupByBranch.Checked = true;
            this.bciGroupByBranch.Id = 12;
            this.bciGroupByBranch.Name = "bciGroupByBranch";
            this.bciGroupByBranch.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciGroupByBranch_CheckedChanged);
            // 
            // bciGroupByGroup
            // 
            this.bciGroupByGroup.BindableChecked = true;
            this.bciGroupByGroup.Caption = "Group by Group";
            this.bciGroupByGroup.Checked = true;
            this.bciGroupByGroup.Hint = "Group branches into Talbetec, Alvazo, Other ...";
            this.bciGroupByGroup.Id = 23;
            this.bciGroupByGroup.Name = "bciGroupByGroup";
            this.bciGroupByGroup.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciGroupByGroup_CheckedChanged);
            // 
            // bbiNewGroup
            // 
            this.bbiNewGroup.Caption = "New Group";
            this.bbiNewGroup.Hint = "Create a new branch group; the selected branches can be moved into it";
            this.bbiNewGroup.Id = 28;
            this.bbiNewGroup.Name = "bbiNewGroup";
            this.bbiNewGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNewGroup_ItemClick);
            // 
            // bbiRenameGroup
            // 
            this.bbiRenameGroup.Caption = "Rename Group";
            this.bbiRenameGroup.Hint = "Rename a group on all its branches (renaming to an existing group merges them)";
            this.bbiRenameGroup.Id = 29;
            this.bbiRenameGroup.Name = "bbiRenameGroup";
            this.bbiRenameGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiRenameGroup_ItemClick);
            // 
            // bbiDeleteGroup
            // 
            this.bbiDeleteGroup.Caption = "Delete Group";
            this.bbiDeleteGroup.Hint = "Remove a group; its branches move to Other (no branches or computers are deleted)" +
    "";
            this.bbiDeleteGroup.Id = 30;
            this.bbiDeleteGroup.Name = "bbiDeleteGroup";
            this.bbiDeleteGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDeleteGroup_ItemClick);
            // 
            // bbiCopyAnyDeskId
            // 
            this.bbiCopyAnyDeskId.Caption = "Copy AnyDesk ID";
            this.bbiCopyAnyDeskId.Hint = "Copy the AnyDesk ID";
            this.bbiCopyAnyDeskId.Id = 31;
            this.bbiCopyAnyDeskId.Name = "bbiCopyAnyDeskId";
            this.bbiCopyAnyDeskId.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCopyAnyDeskId_ItemClick);
            // 
            // bbiCopyComputerTo
            // 
            this.bbiCopyComputerTo.Caption = "Copy Computer To";
            this.bbiCopyComputerTo.Hint = "Copy this computer (IDs, passwords, logins) to another branch or group";
            this.bbiCopyComputerTo.Id = 32;
            this.bbiCopyComputerTo.Name = "bbiCopyComputerTo";
            this.bbiCopyComputerTo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCopyComputerTo_ItemClick);
            // 
            // bbiMoveComputerTo
            // 
            this.bbiMoveComputerTo.Caption = "Move Computer To";
            this.bbiMoveComputerTo.Hint = "Move this computer and its logins to another branch or group";
            this.bbiMoveComputerTo.Id = 33;
            this.bbiMoveComputerTo.Name = "bbiMoveComputerTo";
            this.bbiMoveComputerTo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiMoveComputerTo_ItemClick);
            // 
            // bbiDeleteEmptyBranch
            // 
            this.bbiDeleteEmptyBranch.Caption = "Delete Empty Branch";
            this.bbiDeleteEmptyBranch.Hint = "Delete this branch (only offered when it has no computers)";
            this.bbiDeleteEmptyBranch.Id = 34;
            this.bbiDeleteEmptyBranch.Name = "bbiDeleteEmptyBranch";
            this.bbiDeleteEmptyBranch.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbiDeleteEmptyBranch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDeleteEmptyBranch_ItemClick);
            // 
            // bbiCheckUpdates
            // 
            this.bbiCheckUpdates.Caption = "Check for Updates";
            this.bbiCheckUpdates.Hint = "See if a newer version of Branch Support is available and install it";
            this.bbiCheckUpdates.Id = 35;
            this.bbiCheckUpdates.Name = "bbiCheckUpdates";
            this.bbiCheckUpdates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCheckUpdates_ItemClick);
            // 
            // bsiVersion
            // 
            this.bsiVersion.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiVersion.Caption = "Version";
            this.bsiVersion.Id = 36;
            this.bsiVersion.Name = "bsiVersion";
            // 
            // bbiSetGroup
            // 
            this.bbiSetGroup.Caption = "Set Group";
            this.bbiSetGroup.Hint = "Move the selected branches to another group (Ctrl+click to select several)";
            this.bbiSetGroup.Id = 24;
            this.bbiSetGroup.Name = "bbiSetGroup";
            this.bbiSetGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSetGroup_ItemClick);
            // 
            // bciShowPasswords
            // 
            this.bciShowPasswords.Caption = "Show Passwords";
            this.bciShowPasswords.Id = 13;
            this.bciShowPasswords.Name = "bciShowPasswords";
            this.bciShowPasswords.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciShowPasswords_CheckedChanged);
            // 
            // bciShowDetails
            // 
            this.bciShowDetails.BindableChecked = true;
            this.bciShowDetails.Caption = "Details Panel";
            this.bciShowDetails.Checked = true;
            this.bciShowDetails.Id = 14;
            this.bciShowDetails.Name = "bciShowDetails";
            this.bciShowDetails.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciShowDetails_CheckedChanged);
            // 
            // bbiExpandAll
            // 
            this.bbiExpandAll.Caption = "Expand All";
            this.bbiExpandAll.Id = 15;
            this.bbiExpandAll.Name = "bbiExpandAll";
            this.bbiExpandAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExpandAll_ItemClick);
            // 
            // bbiCollapseAll
            // 
            this.bbiCollapseAll.Caption = "Collapse All";
            this.bbiCollapseAll.Id = 16;
            this.bbiCollapseAll.Name = "bbiCollapseAll";
            this.bbiCollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCollapseAll_ItemClick);
            // 
            // skinDropDownButtonItem
            // 
            this.skinDropDownButtonItem.Id = 17;
            this.skinDropDownButtonItem.Name = "skinDropDownButtonItem";
            // 
            // skinPaletteDropDownButtonItem
            // 
            this.skinPaletteDropDownButtonItem.Id = 18;
            this.skinPaletteDropDownButtonItem.Name = "skinPaletteDropDownButtonItem";
            // 
            // bsiCount
            // 
            this.bsiCount.Caption = "0 computers";
            this.bsiCount.Id = 19;
            this.bsiCount.Name = "bsiCount";
            // 
            // bsiDirty
            // 
            this.bsiDirty.Caption = "Saved";
            this.bsiDirty.Id = 20;
            this.bsiDirty.Name = "bsiDirty";
            // 
            // bsiServer
            // 
            this.bsiServer.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiServer.Caption = "SQL Server";
            this.bsiServer.Id = 21;
            this.bsiServer.Name = "bsiServer";
            // 
            // rpHome
            // 
            this.rpHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgConnect,
            this.rpgFind,
            this.rpgEdit,
            this.rpgData,
            this.rpgNetwork,
            this.rpgView,
            this.rpgAppearance,
            this.rpgUpdates});
            this.rpHome.Name = "rpHome";
            this.rpHome.Text = "Home";
            // 
            // rpgConnect
            // 
            this.rpgConnect.AllowTextClipping = false;
            this.rpgConnect.ItemLinks.Add(this.bbiConnect);
            this.rpgConnect.ItemLinks.Add(this.bbiConnectAnyDesk);
            this.rpgConnect.ItemLinks.Add(this.bbiCopyId);
            this.rpgConnect.ItemLinks.Add(this.bbiCopyPassword);
            this.rpgConnect.Name = "rpgConnect";
            this.rpgConnect.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            this.rpgConnect.Text = "Connect";
            // 
            // rpgFind
            // 
            this.rpgFind.AllowTextClipping = false;
            this.rpgFind.ItemLinks.Add(this.beiFindId);
            this.rpgFind.ItemLinks.Add(this.bbiPasteScreenshot);
            this.rpgFind.Name = "rpgFind";
            this.rpgFind.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            this.rpgFind.Text = "Find ID";
            // 
            // rpgEdit
            // 
            this.rpgEdit.AllowTextClipping = false;
            this.rpgEdit.ItemLinks.Add(this.bbiNewBranch);
            this.rpgEdit.ItemLinks.Add(this.bbiNewComputer);
            this.rpgEdit.ItemLinks.Add(this.bbiCopyComputerTo);
            this.rpgEdit.ItemLinks.Add(this.bbiMoveComputerTo);
            this.rpgEdit.ItemLinks.Add(this.bbiNewGroup);
            this.rpgEdit.ItemLinks.Add(this.bbiSetGroup);
            this.rpgEdit.ItemLinks.Add(this.bbiRenameGroup);
            this.rpgEdit.ItemLinks.Add(this.bbiDeleteGroup);
            this.rpgEdit.ItemLinks.Add(this.bbiDeleteComputer, true);
            this.rpgEdit.ItemLinks.Add(this.bbiDeleteBranch);
            this.rpgEdit.Name = "rpgEdit";
            this.rpgEdit.Text = "Edit";
            // 
            // rpgData
            // 
            this.rpgData.AllowTextClipping = false;
            this.rpgData.ItemLinks.Add(this.bbiSave);
            this.rpgData.ItemLinks.Add(this.bbiReload);
            this.rpgData.ItemLinks.Add(this.bbiImportXml);
            this.rpgData.Name = "rpgData";
            this.rpgData.Text = "Data";
            // 
            // rpgNetwork
            // 
            this.rpgNetwork.AllowTextClipping = false;
            this.rpgNetwork.ItemLinks.Add(this.bbiTestConnections);
            this.rpgNetwork.Name = "rpgNetwork";
            this.rpgNetwork.Text = "Network";
            // 
            // rpgView
            // 
            this.rpgView.AllowTextClipping = false;
            this.rpgView.ItemLinks.Add(this.bciGroupByGroup);
            this.rpgView.ItemLinks.Add(this.bciGroupByBranch);
            this.rpgView.ItemLinks.Add(this.bbiExpandAll);
            this.rpgView.ItemLinks.Add(this.bbiCollapseAll);
            this.rpgView.ItemLinks.Add(this.bciShowPasswords, true);
            this.rpgView.ItemLinks.Add(this.bciShowDetails);
            this.rpgView.Name = "rpgView";
            this.rpgView.Text = "View";
            // 
            // rpgAppearance
            // 
            this.rpgAppearance.AllowTextClipping = false;
            this.rpgAppearance.ItemLinks.Add(this.skinDropDownButtonItem);
            this.rpgAppearance.ItemLinks.Add(this.skinPaletteDropDownButtonItem);
            this.rpgAppearance.Name = "rpgAppearance";
            this.rpgAppearance.Text = "Appearance";
            // 
            // rpgUpdates
            // 
            this.rpgUpdates.AllowTextClipping = false;
            this.rpgUpdates.ItemLinks.Add(this.bbiCheckUpdates);
            this.rpgUpdates.Name = "rpgUpdates";
            this.rpgUpdates.Text = "Updates";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.bsiCount);
            this.ribbonStatusBar.ItemLinks.Add(this.bsiDirty, true);
            this.ribbonStatusBar.ItemLinks.Add(this.bsiServer);
            this.ribbonStatusBar.ItemLinks.Add(this.bsiVersion);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 836);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbonControl;
            this.ribbonStatusBar.Size = new System.Drawing.Size(1384, 24);
            // 
            // popupGrid
            // 
            this.popupGrid.ItemLinks.Add(this.bbiConnect);
            this.popupGrid.ItemLinks.Add(this.bbiConnectAnyDesk);
            this.popupGrid.ItemLinks.Add(this.bbiCopyId);
            this.popupGrid.ItemLinks.Add(this.bbiCopyAnyDeskId);
            this.popupGrid.ItemLinks.Add(this.bbiCopyPassword);
            this.popupGrid.ItemLinks.Add(this.bbiNewComputer, true);
            this.popupGrid.ItemLinks.Add(this.bbiCopyComputerTo);
            this.popupGrid.ItemLinks.Add(this.bbiMoveComputerTo);
            this.popupGrid.ItemLinks.Add(this.bbiDeleteComputer);
            this.popupGrid.ItemLinks.Add(this.bbiDeleteEmptyBranch);
            this.popupGrid.ItemLinks.Add(this.bbiSetGroup, true);
            this.popupGrid.ItemLinks.Add(this.bbiNewGroup);
            this.popupGrid.ItemLinks.Add(this.bbiRenameGroup);
            this.popupGrid.ItemLinks.Add(this.bbiDeleteGroup);
            this.popupGrid.Name = "popupGrid";
            this.popupGrid.Ribbon = this.ribbonControl;
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitMain.Location = new System.Drawing.Point(0, 127);
            this.splitMain.Name = "splitMain";
            this.splitMain.Panel1.Controls.Add(this.gridMain);
            this.splitMain.Panel1.Text = "Panel1";
            this.splitMain.Panel2.Controls.Add(this.layoutDetails);
            this.splitMain.Panel2.Text = "Panel2";
            this.splitMain.Size = new System.Drawing.Size(1384, 709);
            this.splitMain.SplitterPosition = 540;
            this.splitMain.TabIndex = 0;
            // 
            // gridMain
            // 
            this.gridMain.DataSource = this.bsRows;
            this.gridMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMain.Location = new System.Drawing.Point(0, 0);
            this.gridMain.MainView = this.gvMain;
            this.gridMain.MenuManager = this.ribbonControl;
            this.gridMain.Name = "gridMain";
            this.gridMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repoPasswordMain});
            this.gridMain.Size = new System.Drawing.Size(912, 709);
            this.gridMain.TabIndex = 0;
            this.gridMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMain});
            // 
            // bsRows
            // 
            this.bsRows.DataSource = typeof(ComputerRow);
            // 
            // gvMain
            // 
            this.gvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroup,
            this.colBranch,
            this.colComputer,
            this.colIp,
            this.colTeamViewerId,
            this.colAnyDeskId,
            this.colRemoteIds,
            this.colTeamViewerPassword,
            this.colBranchTel,
            this.colContacts,
            this.colBranchAddress});
            this.gvMain.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gvMain.GridControl = this.gridMain;
            this.gvMain.GroupCount = 2;
            this.gvMain.GroupFormat = "{1}";
            this.gvMain.Name = "gvMain";
            this.gvMain.OptionsBehavior.AutoExpandAllGroups = false;
            this.gvMain.OptionsBehavior.Editable = false;
            this.gvMain.OptionsBehavior.ReadOnly = true;
            this.gvMain.OptionsFind.AlwaysVisible = true;
            this.gvMain.OptionsFind.FindDelay = 300;
            this.gvMain.OptionsFind.FindFilterColumns = "Group;Branch;Computer;Ip;TeamViewerId;AnyDeskId;RemoteIdsText;BranchTel;Contacts;" +
    "BranchAddress";
            this.gvMain.OptionsFind.FindNullPrompt = "Search branch, computer, IP, TeamViewer ID, phone or contact...";
            this.gvMain.OptionsFind.ShowCloseButton = false;
            this.gvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvMain.OptionsSelection.MultiSelect = true;
            this.gvMain.OptionsView.EnableAppearanceEvenRow = true;
            this.gvMain.OptionsView.ShowGroupPanel = true;
            this.gvMain.OptionsView.ShowIndicator = false;
            this.gvMain.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colGroup, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colBranch, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colComputer, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvMain.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gvMain_CustomColumnSort);
            this.gvMain.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gvMain_CustomDrawGroupRow);
            this.gvMain.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvMain_PopupMenuShowing);
            this.gvMain.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvMain_FocusedRowChanged);
            this.gvMain.ColumnFilterChanged += new System.EventHandler(this.gvMain_ColumnFilterChanged);
            this.gvMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvMain_KeyDown);
            this.gvMain.DoubleClick += new System.EventHandler(this.gvMain_DoubleClick);
            // 
            // colGroup
            // 
            this.colGroup.Caption = "Group";
            this.colGroup.FieldName = "Group";
            this.colGroup.Name = "colGroup";
            this.colGroup.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colGroup.Visible = true;
            this.colGroup.VisibleIndex = 0;
            this.colGroup.Width = 100;
            // 
            // colBranch
            // 
            this.colBranch.Caption = "Branch";
            this.colBranch.FieldName = "Branch";
            this.colBranch.Name = "colBranch";
            this.colBranch.Visible = true;
            this.colBranch.VisibleIndex = 0;
            this.colBranch.Width = 150;
            // 
            // colComputer
            // 
            this.colComputer.Caption = "Computer";
            this.colComputer.FieldName = "Computer";
            this.colComputer.Name = "colComputer";
            this.colComputer.Visible = true;
            this.colComputer.VisibleIndex = 0;
            this.colComputer.Width = 170;
            // 
            // colIp
            // 
            this.colIp.Caption = "IP Address";
            this.colIp.FieldName = "Ip";
            this.colIp.Name = "colIp";
            this.colIp.Visible = true;
            this.colIp.VisibleIndex = 1;
            this.colIp.Width = 110;
            // 
            // colTeamViewerId
            // 
            this.colTeamViewerId.Caption = "TeamViewer ID";
            this.colTeamViewerId.FieldName = "TeamViewerId";
            this.colTeamViewerId.Name = "colTeamViewerId";
            this.colTeamViewerId.Visible = true;
            this.colTeamViewerId.VisibleIndex = 2;
            this.colTeamViewerId.Width = 120;
            // 
            // colAnyDeskId
            // 
            this.colAnyDeskId.Caption = "AnyDesk ID";
            this.colAnyDeskId.FieldName = "AnyDeskId";
            this.colAnyDeskId.Name = "colAnyDeskId";
            this.colAnyDeskId.Visible = true;
            this.colAnyDeskId.VisibleIndex = 4;
            this.colAnyDeskId.Width = 110;
            // 
            // colRemoteIds
            // 
            this.colRemoteIds.Caption = "IDs (search)";
            this.colRemoteIds.FieldName = "RemoteIdsText";
            this.colRemoteIds.Name = "colRemoteIds";
            this.colRemoteIds.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colTeamViewerPassword
            // 
            this.colTeamViewerPassword.Caption = "Password";
            this.colTeamViewerPassword.ColumnEdit = this.repoPasswordMain;
            this.colTeamViewerPassword.FieldName = "TeamViewerPassword";
            this.colTeamViewerPassword.Name = "colTeamViewerPassword";
            this.colTeamViewerPassword.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colTeamViewerPassword.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colTeamViewerPassword.OptionsFilter.AllowFilter = false;
            this.colTeamViewerPassword.Visible = true;
            this.colTeamViewerPassword.VisibleIndex = 3;
            this.colTeamViewerPassword.Width = 100;
            // 
            // repoPasswordMain
            // 
            this.repoPasswordMain.AutoHeight = false;
            this.repoPasswordMain.Name = "repoPasswordMain";
            this.repoPasswordMain.UseSystemPasswordChar = true;
            // 
            // colBranchTel
            // 
            this.colBranchTel.Caption = "Branch Tel";
            this.colBranchTel.FieldName = "BranchTel";
            this.colBranchTel.Name = "colBranchTel";
            this.colBranchTel.Visible = true;
            this.colBranchTel.VisibleIndex = 5;
            this.colBranchTel.Width = 110;
            // 
            // colContacts
            // 
            this.colContacts.Caption = "Contacts";
            this.colContacts.FieldName = "Contacts";
            this.colContacts.Name = "colContacts";
            this.colContacts.Visible = true;
            this.colContacts.VisibleIndex = 6;
            this.colContacts.Width = 180;
            // 
            // colBranchAddress
            // 
            this.colBranchAddress.Caption = "Branch Address";
            this.colBranchAddress.FieldName = "BranchAddress";
            this.colBranchAddress.Name = "colBranchAddress";
            this.colBranchAddress.Width = 150;
            // 
            // layoutDetails
            // 
            this.layoutDetails.Controls.Add(this.txtPcName);
            this.layoutDetails.Controls.Add(this.txtPcIp);
            this.layoutDetails.Controls.Add(this.txtTvId);
            this.layoutDetails.Controls.Add(this.txtTvPassword);
            this.layoutDetails.Controls.Add(this.btnConnect);
            this.layoutDetails.Controls.Add(this.txtAdId);
            this.layoutDetails.Controls.Add(this.txtAdPassword);
            this.layoutDetails.Controls.Add(this.btnConnectAnyDesk);
            this.layoutDetails.Controls.Add(this.memPcNotes);
            this.layoutDetails.Controls.Add(this.txtBranchName);
            this.layoutDetails.Controls.Add(this.cboGroup);
            this.layoutDetails.Controls.Add(this.txtBranchTel);
            this.layoutDetails.Controls.Add(this.txtAddress);
            this.layoutDetails.Controls.Add(this.spnPort);
            this.layoutDetails.Controls.Add(this.lblBranchStatus);
            this.layoutDetails.Controls.Add(this.btnTestBranch);
            this.layoutDetails.Controls.Add(this.memBranchNotes);
            this.layoutDetails.Controls.Add(this.txtContactName1);
            this.layoutDetails.Controls.Add(this.txtContactNo1);
            this.layoutDetails.Controls.Add(this.txtContactName2);
            this.layoutDetails.Controls.Add(this.txtContactNo2);
            this.layoutDetails.Controls.Add(this.txtContactName3);
            this.layoutDetails.Controls.Add(this.txtContactNo3);
            this.layoutDetails.Controls.Add(this.txtContactName4);
            this.layoutDetails.Controls.Add(this.txtContactNo4);
            this.layoutDetails.Controls.Add(this.gridLogins);
            this.layoutDetails.Controls.Add(this.gridRouters);
            this.layoutDetails.Controls.Add(this.gridSms);
            this.layoutDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutDetails.Location = new System.Drawing.Point(0, 0);
            this.layoutDetails.Name = "layoutDetails";
            this.layoutDetails.Root = this.Root;
            this.layoutDetails.Size = new System.Drawing.Size(460, 709);
            this.layoutDetails.TabIndex = 0;
            // 
            // txtPcName
            // 
            this.txtPcName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsComputer, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtPcName.Location = new System.Drawing.Point(124, 45);
            this.txtPcName.MenuManager = this.ribbonControl;
            this.txtPcName.Name = "txtPcName";
            this.txtPcName.Size = new System.Drawing.Size(312, 20);
            this.txtPcName.StyleController = this.layoutDetails;
            this.txtPcName.TabIndex = 0;
            this.txtPcName.EditValueChanged += new System.EventHandler(this.ComputerEditor_EditValueChanged);
            // 
            // bsComputer
            // 
            this.bsComputer.DataSource = typeof(Computer);
            // 
            // txtPcIp
            // 
            this.txtPcIp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsComputer, "Ip", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtPcIp.Location = new System.Drawing.Point(124, 69);
            this.txtPcIp.MenuManager = this.ribbonControl;
            this.txtPcIp.Name = "txtPcIp";
            this.txtPcIp.Size = new System.Drawing.Size(312, 20);
            this.txtPcIp.StyleController = this.layoutDetails;
            this.txtPcIp.TabIndex = 1;
            this.txtPcIp.EditValueChanged += new System.EventHandler(this.ComputerEditor_EditValueChanged);
            // 
            // txtTvId
            // 
            this.txtTvId.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsComputer, "TeamViewerId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtTvId.Location = new System.Drawing.Point(124, 93);
            this.txtTvId.MenuManager = this.ribbonControl;
            this.txtTvId.Name = "txtTvId";
            this.txtTvId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.txtTvId.Size = new System.Drawing.Size(312, 20);
            this.txtTvId.StyleController = this.layoutDetails;
            this.txtTvId.TabIndex = 2;
            this.txtTvId.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtTvId_ButtonClick);
            this.txtTvId.EditValueChanged += new System.EventHandler(this.ComputerEditor_EditValueChanged);
            // 
            // txtTvPassword
            // 
            this.txtTvPassword.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsComputer, "TeamViewerPassword", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtTvPassword.Location = new System.Drawing.Point(124, 117);
            this.txtTvPassword.MenuManager = this.ribbonControl;
            this.txtTvPassword.Name = "txtTvPassword";
            this.txtTvPassword.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.txtTvPassword.Properties.UseSystemPasswordChar = true;
            this.txtTvPassword.Size = new System.Drawing.Size(312, 20);
            this.txtTvPassword.StyleController = this.layoutDetails;
            this.txtTvPassword.TabIndex = 3;
            this.txtTvPassword.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtTvPassword_ButtonClick);
            this.txtTvPassword.EditValueChanged += new System.EventHandler(this.ComputerEditor_EditValueChanged);
            // 
            // txtAdId
            // 
            this.txtAdId.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsComputer, "AnyDeskId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtAdId.Location = new System.Drawing.Point(124, 141);
            this.txtAdId.MenuManager = this.ribbonControl;
            this.txtAdId.Name = "txtAdId";
            this.txtAdId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.txtAdId.Properties.NullValuePrompt = "AnyDesk address, e.g. 123 456 789";
            this.txtAdId.Size = new System.Drawing.Size(312, 20);
            this.txtAdId.StyleController = this.layoutDetails;
            this.txtAdId.TabIndex = 25;
            this.txtAdId.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtAdId_ButtonClick);
            this.txtAdId.EditValueChanged += new System.EventHandler(this.ComputerEditor_EditValueChanged);
            // 
            // txtAdPassword
            // 
            this.txtAdPassword.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsComputer, "AnyDeskPassword", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtAdPassword.Location = new System.Drawing.Point(124, 165);
            this.txtAdPassword.MenuManager = this.ribbonControl;
            this.txtAdPassword.Name = "txtAdPassword";
            this.txtAdPassword.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.txtAdPassword.Properties.UseSystemPasswordChar = true;
            this.txtAdPassword.Size = new System.Drawing.Size(312, 20);
            this.txtAdPassword.StyleController = this.layoutDetails;
            this.txtAdPassword.TabIndex = 26;
            this.txtAdPassword.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtAdPassword_ButtonClick);
            this.txtAdPassword.EditValueChanged += new System.EventHandler(this.ComputerEditor_EditValueChanged);
            // 
            // btnConnectAnyDesk
            // 
            this.btnConnectAnyDesk.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.btnConnectAnyDesk.Appearance.Options.UseFont = true;
            this.btnConnectAnyDesk.Location = new System.Drawing.Point(232, 189);
            this.btnConnectAnyDesk.Name = "btnConnectAnyDesk";
            this.btnConnectAnyDesk.Size = new System.Drawing.Size(204, 40);
            this.btnConnectAnyDesk.StyleController = this.layoutDetails;
            this.btnConnectAnyDesk.TabIndex = 27;
            this.btnConnectAnyDesk.Text = "AnyDesk";
            this.btnConnectAnyDesk.Click += new System.EventHandler(this.btnConnectAnyDesk_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.btnConnect.Appearance.Options.UseFont = true;
            this.btnConnect.Location = new System.Drawing.Point(24, 189);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(204, 40);
            this.btnConnect.StyleController = this.layoutDetails;
            this.btnConnect.TabIndex = 4;
            this.btnConnect.Text = "TeamViewer";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // memPcNotes
            // 
            this.memPcNotes.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsComputer, "Notes", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.memPcNotes.Location = new System.Drawing.Point(24, 252);
            this.memPcNotes.MenuManager = this.ribbonControl;
            this.memPcNotes.Name = "memPcNotes";
            this.memPcNotes.Size = new System.Drawing.Size(412, 433);
            this.memPcNotes.StyleController = this.layoutDetails;
            this.memPcNotes.TabIndex = 20;
            this.memPcNotes.EditValueChanged += new System.EventHandler(this.ComputerEditor_EditValueChanged);
            // 
            // txtBranchName
            // 
            this.txtBranchName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsBranch, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBranchName.Location = new System.Drawing.Point(124, 252);
            this.txtBranchName.MenuManager = this.ribbonControl;
            this.txtBranchName.Name = "txtBranchName";
            this.txtBranchName.Size = new System.Drawing.Size(312, 20);
            this.txtBranchName.StyleController = this.layoutDetails;
            this.txtBranchName.TabIndex = 5;
            this.txtBranchName.EditValueChanged += new System.EventHandler(this.BranchEditor_EditValueChanged);
            // 
            // bsBranch
            // 
            this.bsBranch.DataSource = typeof(Branch);
            // 
            // cboGroup
            // 
            this.cboGroup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsBranch, "Group", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboGroup.Location = new System.Drawing.Point(124, 276);
            this.cboGroup.MenuManager = this.ribbonControl;
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboGroup.Properties.NullValuePrompt = "Talbetec, Alvazo, Other or type a new group";
            this.cboGroup.Size = new System.Drawing.Size(312, 20);
            this.cboGroup.StyleController = this.layoutDetails;
            this.cboGroup.TabIndex = 24;
            this.cboGroup.EditValueChanged += new System.EventHandler(this.BranchEditor_EditValueChanged);
            // 
            // txtBranchTel
            // 
            this.txtBranchTel.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsBranch, "TelNo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtBranchTel.Location = new System.Drawing.Point(124, 276);
            this.txtBranchTel.MenuManager = this.ribbonControl;
            this.txtBranchTel.Name = "txtBranchTel";
            this.txtBranchTel.Size = new System.Drawing.Size(312, 20);
            this.txtBranchTel.StyleController = this.layoutDetails;
            this.txtBranchTel.TabIndex = 6;
            this.txtBranchTel.EditValueChanged += new System.EventHandler(this.BranchEditor_EditValueChanged);
            // 
            // txtAddress
            // 
            this.txtAddress.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsBranch, "Address", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtAddress.Location = new System.Drawing.Point(124, 300);
            this.txtAddress.MenuManager = this.ribbonControl;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.txtAddress.Size = new System.Drawing.Size(312, 20);
            this.txtAddress.StyleController = this.layoutDetails;
            this.txtAddress.TabIndex = 7;
            this.txtAddress.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtAddress_ButtonClick);
            this.txtAddress.EditValueChanged += new System.EventHandler(this.BranchEditor_EditValueChanged);
            // 
            // spnPort
            // 
            this.spnPort.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsBranch, "Port", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spnPort.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spnPort.Location = new System.Drawing.Point(124, 324);
            this.spnPort.MenuManager = this.ribbonControl;
            this.spnPort.Name = "spnPort";
            this.spnPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnPort.Properties.IsFloatValue = false;
            this.spnPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.spnPort.Size = new System.Drawing.Size(312, 20);
            this.spnPort.StyleController = this.layoutDetails;
            this.spnPort.TabIndex = 8;
            this.spnPort.EditValueChanged += new System.EventHandler(this.BranchEditor_EditValueChanged);
            // 
            // lblBranchStatus
            // 
            this.lblBranchStatus.AllowHtmlString = true;
            this.lblBranchStatus.Location = new System.Drawing.Point(24, 348);
            this.lblBranchStatus.Name = "lblBranchStatus";
            this.lblBranchStatus.Size = new System.Drawing.Size(412, 13);
            this.lblBranchStatus.StyleController = this.layoutDetails;
            this.lblBranchStatus.TabIndex = 9;
            this.lblBranchStatus.Text = "Not tested";
            // 
            // btnTestBranch
            // 
            this.btnTestBranch.Location = new System.Drawing.Point(24, 365);
            this.btnTestBranch.Name = "btnTestBranch";
            this.btnTestBranch.Size = new System.Drawing.Size(412, 26);
            this.btnTestBranch.StyleController = this.layoutDetails;
            this.btnTestBranch.TabIndex = 10;
            this.btnTestBranch.Text = "Test this branch";
            this.btnTestBranch.Click += new System.EventHandler(this.btnTestBranch_Click);
            // 
            // memBranchNotes
            // 
            this.memBranchNotes.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsBranch, "Notes", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.memBranchNotes.Location = new System.Drawing.Point(24, 411);
            this.memBranchNotes.MenuManager = this.ribbonControl;
            this.memBranchNotes.Name = "memBranchNotes";
            this.memBranchNotes.Size = new System.Drawing.Size(412, 274);
            this.memBranchNotes.StyleController = this.layoutDetails;
            this.memBranchNotes.TabIndex = 11;
            this.memBranchNotes.EditValueChanged += new System.EventHandler(this.BranchEditor_EditValueChanged);
            // 
            // txtContactName1
            // 
            this.txtContactName1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsBranch, "ContactName1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtContactName1.Location = new System.Drawing.Point(24, 268);
            this.txtContactName1.MenuManager = this.ribbonControl;
            this.txtContactName1.Name = "txtContactName1";
            this.txtContactName1.Properties.NullValuePrompt = "Name";
            this.txtContactName1.Size = new System.Drawing.Size(204, 20);
            this.txtContactName1.StyleController = this.layoutDetails;
            this.txtContactName1.TabIndex = 12;
            this.txtContactName1.EditValueChanged += new System.EventHandler(this.BranchEditor_EditValueChanged);
            // 
            // txtContactNo1
            // 
            this.txtContactNo1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsBranch, "ContactNo1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtContactNo1.Location = new System.Drawing.Point(232, 268);
            this.txtContactNo1.MenuManager = this.ribbonControl;
            this.txtContactNo1.Name = "txtContactNo1";
            this.txtContactNo1.Properties.NullValuePrompt = "Number";
            this.txtContactNo1.Size = new System.Drawing.Size(204, 20);
            this.txtContactNo1.StyleController = this.layoutDetails;
            this.txtContactNo1.TabIndex = 13;
            this.txtContactNo1.EditValueChanged += new System.EventHandler(this.BranchEditor_EditValueChanged);
            // 
            // txtContactName2
            // 
            this.txtContactName2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsBranch, "ContactName2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtContactName2.Location = new System.Drawing.Point(24, 308);
            this.txtContactName2.MenuManager = this.ribbonControl;
            this.txtContactName2.Name = "txtContactName2";
            this.txtContactName2.Properties.NullValuePrompt = "Name";
            this.txtContactName2.Size = new System.Drawing.Size(204, 20);
            this.txtContactName2.StyleController = this.layoutDetails;
            this.txtContactName2.TabIndex = 14;
            this.txtContactName2.EditValueChanged += new System.EventHandler(this.BranchEditor_EditValueChanged);
            // 
            // txtContactNo2
            // 
            this.txtContactNo2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsBranch, "ContactNo2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtContactNo2.Location = new System.Drawing.Point(232, 308);
            this.txtContactNo2.MenuManager = this.ribbonControl;
            this.txtContactNo2.Name = "txtContactNo2";
            this.txtContactNo2.Properties.NullValuePrompt = "Number";
            this.txtContactNo2.Size = new System.Drawing.Size(204, 20);
            this.txtContactNo2.StyleController = this.layoutDetails;
            this.txtContactNo2.TabIndex = 15;
            this.txtContactNo2.EditValueChanged += new System.EventHandler(this.BranchEditor_EditValueChanged);
            // 
            // txtContactName3
            // 
            this.txtContactName3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsBranch, "ContactName3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtContactName3.Location = new System.Drawing.Point(24, 348);
            this.txtContactName3.MenuManager = this.ribbonControl;
            this.txtContactName3.Name = "txtContactName3";
            this.txtContactName3.Properties.NullValuePrompt = "Name";
            this.txtContactName3.Size = new System.Drawing.Size(204, 20);
            this.txtContactName3.StyleController = this.layoutDetails;
            this.txtContactName3.TabIndex = 16;
            this.txtContactName3.EditValueChanged += new System.EventHandler(this.BranchEditor_EditValueChanged);
            // 
            // txtContactNo3
            // 
            this.txtContactNo3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsBranch, "ContactNo3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtContactNo3.Location = new System.Drawing.Point(232, 348);
            this.txtContactNo3.MenuManager = this.ribbonControl;
            this.txtContactNo3.Name = "txtContactNo3";
            this.txtContactNo3.Properties.NullValuePrompt = "Number";
            this.txtContactNo3.Size = new System.Drawing.Size(204, 20);
            this.txtContactNo3.StyleController = this.layoutDetails;
            this.txtContactNo3.TabIndex = 17;
            this.txtContactNo3.EditValueChanged += new System.EventHandler(this.BranchEditor_EditValueChanged);
            // 
            // txtContactName4
            // 
            this.txtContactName4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsBranch, "ContactName4", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtContactName4.Location = new System.Drawing.Point(24, 388);
            this.txtContactName4.MenuManager = this.ribbonControl;
            this.txtContactName4.Name = "txtContactName4";
            this.txtContactName4.Properties.NullValuePrompt = "Name";
            this.txtContactName4.Size = new System.Drawing.Size(204, 20);
            this.txtContactName4.StyleController = this.layoutDetails;
            this.txtContactName4.TabIndex = 18;
            this.txtContactName4.EditValueChanged += new System.EventHandler(this.BranchEditor_EditValueChanged);
            // 
            // txtContactNo4
            // 
            this.txtContactNo4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsBranch, "ContactNo4", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtContactNo4.Location = new System.Drawing.Point(232, 388);
            this.txtContactNo4.MenuManager = this.ribbonControl;
            this.txtContactNo4.Name = "txtContactNo4";
            this.txtContactNo4.Properties.NullValuePrompt = "Number";
            this.txtContactNo4.Size = new System.Drawing.Size(204, 20);
            this.txtContactNo4.StyleController = this.layoutDetails;
            this.txtContactNo4.TabIndex = 19;
            this.txtContactNo4.EditValueChanged += new System.EventHandler(this.BranchEditor_EditValueChanged);
            // 
            // gridLogins
            // 
            this.gridLogins.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridLogins.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridLogins.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridLogins.Location = new System.Drawing.Point(24, 252);
            this.gridLogins.MainView = this.gvLogins;
            this.gridLogins.MenuManager = this.ribbonControl;
            this.gridLogins.Name = "gridLogins";
            this.gridLogins.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repoPasswordLogins});
            this.gridLogins.Size = new System.Drawing.Size(412, 433);
            this.gridLogins.TabIndex = 21;
            this.gridLogins.UseEmbeddedNavigator = true;
            this.gridLogins.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLogins});
            // 
            // gvLogins
            // 
            this.gvLogins.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLoginName,
            this.colLoginUserName,
            this.colLoginPassword});
            this.gvLogins.GridControl = this.gridLogins;
            this.gvLogins.Name = "gvLogins";
            this.gvLogins.NewItemRowText = "Click here to add a login";
            this.gvLogins.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gvLogins.OptionsView.ShowGroupPanel = false;
            this.gvLogins.OptionsView.ShowIndicator = false;
            this.gvLogins.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.ChildGrid_CellValueChanged);
            // 
            // colLoginName
            // 
            this.colLoginName.Caption = "Description";
            this.colLoginName.FieldName = "Name";
            this.colLoginName.Name = "colLoginName";
            this.colLoginName.Visible = true;
            this.colLoginName.VisibleIndex = 0;
            // 
            // colLoginUserName
            // 
            this.colLoginUserName.Caption = "User Name";
            this.colLoginUserName.FieldName = "UserName";
            this.colLoginUserName.Name = "colLoginUserName";
            this.colLoginUserName.Visible = true;
            this.colLoginUserName.VisibleIndex = 1;
            // 
            // colLoginPassword
            // 
            this.colLoginPassword.Caption = "Password";
            this.colLoginPassword.ColumnEdit = this.repoPasswordLogins;
            this.colLoginPassword.FieldName = "Password";
            this.colLoginPassword.Name = "colLoginPassword";
            this.colLoginPassword.Visible = true;
            this.colLoginPassword.VisibleIndex = 2;
            // 
            // repoPasswordLogins
            // 
            this.repoPasswordLogins.AutoHeight = false;
            this.repoPasswordLogins.Name = "repoPasswordLogins";
            this.repoPasswordLogins.UseSystemPasswordChar = true;
            // 
            // gridRouters
            // 
            this.gridRouters.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridRouters.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridRouters.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridRouters.Location = new System.Drawing.Point(24, 252);
            this.gridRouters.MainView = this.gvRouters;
            this.gridRouters.MenuManager = this.ribbonControl;
            this.gridRouters.Name = "gridRouters";
            this.gridRouters.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repoPasswordRouters});
            this.gridRouters.Size = new System.Drawing.Size(412, 433);
            this.gridRouters.TabIndex = 22;
            this.gridRouters.UseEmbeddedNavigator = true;
            this.gridRouters.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRouters});
            // 
            // gvRouters
            // 
            this.gvRouters.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRouterName,
            this.colRouterIp,
            this.colRouterUserName,
            this.colRouterPassword});
            this.gvRouters.GridControl = this.gridRouters;
            this.gvRouters.Name = "gvRouters";
            this.gvRouters.NewItemRowText = "Click here to add a router";
            this.gvRouters.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gvRouters.OptionsView.ShowGroupPanel = false;
            this.gvRouters.OptionsView.ShowIndicator = false;
            this.gvRouters.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.ChildGrid_CellValueChanged);
            // 
            // colRouterName
            // 
            this.colRouterName.Caption = "Name";
            this.colRouterName.FieldName = "Name";
            this.colRouterName.Name = "colRouterName";
            this.colRouterName.Visible = true;
            this.colRouterName.VisibleIndex = 0;
            // 
            // colRouterIp
            // 
            this.colRouterIp.Caption = "IP";
            this.colRouterIp.FieldName = "Ip";
            this.colRouterIp.Name = "colRouterIp";
            this.colRouterIp.Visible = true;
            this.colRouterIp.VisibleIndex = 1;
            // 
            // colRouterUserName
            // 
            this.colRouterUserName.Caption = "User Name";
            this.colRouterUserName.FieldName = "UserName";
            this.colRouterUserName.Name = "colRouterUserName";
            this.colRouterUserName.Visible = true;
            this.colRouterUserName.VisibleIndex = 2;
            // 
            // colRouterPassword
            // 
            this.colRouterPassword.Caption = "Password";
            this.colRouterPassword.ColumnEdit = this.repoPasswordRouters;
            this.colRouterPassword.FieldName = "Password";
            this.colRouterPassword.Name = "colRouterPassword";
            this.colRouterPassword.Visible = true;
            this.colRouterPassword.VisibleIndex = 3;
            // 
            // repoPasswordRouters
            // 
            this.repoPasswordRouters.AutoHeight = false;
            this.repoPasswordRouters.Name = "repoPasswordRouters";
            this.repoPasswordRouters.UseSystemPasswordChar = true;
            // 
            // gridSms
            // 
            this.gridSms.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridSms.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridSms.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridSms.Location = new System.Drawing.Point(24, 252);
            this.gridSms.MainView = this.gvSms;
            this.gridSms.MenuManager = this.ribbonControl;
            this.gridSms.Name = "gridSms";
            this.gridSms.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repoPasswordSms});
            this.gridSms.Size = new System.Drawing.Size(412, 433);
            this.gridSms.TabIndex = 23;
            this.gridSms.UseEmbeddedNavigator = true;
            this.gridSms.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSms});
            // 
            // gvSms
            // 
            this.gvSms.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSmsUserName,
            this.colSmsPassword,
            this.colSmsClientId,
            this.colSmsApiId});
            this.gvSms.GridControl = this.gridSms;
            this.gvSms.Name = "gvSms";
            this.gvSms.NewItemRowText = "Click here to add a Clickatell account";
            this.gvSms.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gvSms.OptionsView.ShowGroupPanel = false;
            this.gvSms.OptionsView.ShowIndicator = false;
            this.gvSms.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.ChildGrid_CellValueChanged);
            // 
            // colSmsUserName
            // 
            this.colSmsUserName.Caption = "User Name";
            this.colSmsUserName.FieldName = "UserName";
            this.colSmsUserName.Name = "colSmsUserName";
            this.colSmsUserName.Visible = true;
            this.colSmsUserName.VisibleIndex = 0;
            // 
            // colSmsPassword
            // 
            this.colSmsPassword.Caption = "Password";
            this.colSmsPassword.ColumnEdit = this.repoPasswordSms;
            this.colSmsPassword.FieldName = "Password";
            this.colSmsPassword.Name = "colSmsPassword";
            this.colSmsPassword.Visible = true;
            this.colSmsPassword.VisibleIndex = 1;
            // 
            // repoPasswordSms
            // 
            this.repoPasswordSms.AutoHeight = false;
            this.repoPasswordSms.Name = "repoPasswordSms";
            this.repoPasswordSms.UseSystemPasswordChar = true;
            // 
            // colSmsClientId
            // 
            this.colSmsClientId.Caption = "Client ID";
            this.colSmsClientId.FieldName = "ClientId";
            this.colSmsClientId.Name = "colSmsClientId";
            this.colSmsClientId.Visible = true;
            this.colSmsClientId.VisibleIndex = 2;
            // 
            // colSmsApiId
            // 
            this.colSmsApiId.Caption = "API ID";
            this.colSmsApiId.FieldName = "ApiId";
            this.colSmsApiId.Name = "colSmsApiId";
            this.colSmsApiId.Visible = true;
            this.colSmsApiId.VisibleIndex = 3;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgComputer,
            this.tabDetails});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(460, 709);
            this.Root.TextVisible = false;
            // 
            // lcgComputer
            // 
            this.lcgComputer.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemPcName,
            this.itemPcIp,
            this.itemTvId,
            this.itemTvPassword,
            this.itemAdId,
            this.itemAdPassword,
            this.itemConnect,
            this.itemConnectAnyDesk});
            this.lcgComputer.Location = new System.Drawing.Point(0, 0);
            this.lcgComputer.Name = "lcgComputer";
            this.lcgComputer.Size = new System.Drawing.Size(440, 233);
            this.lcgComputer.Text = "Computer";
            // 
            // itemPcName
            // 
            this.itemPcName.Control = this.txtPcName;
            this.itemPcName.Location = new System.Drawing.Point(0, 0);
            this.itemPcName.Name = "itemPcName";
            this.itemPcName.Size = new System.Drawing.Size(416, 24);
            this.itemPcName.Text = "Name";
            this.itemPcName.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemPcIp
            // 
            this.itemPcIp.Control = this.txtPcIp;
            this.itemPcIp.Location = new System.Drawing.Point(0, 24);
            this.itemPcIp.Name = "itemPcIp";
            this.itemPcIp.Size = new System.Drawing.Size(416, 24);
            this.itemPcIp.Text = "IP Address";
            this.itemPcIp.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemTvId
            // 
            this.itemTvId.Control = this.txtTvId;
            this.itemTvId.Location = new System.Drawing.Point(0, 48);
            this.itemTvId.Name = "itemTvId";
            this.itemTvId.Size = new System.Drawing.Size(416, 24);
            this.itemTvId.Text = "TeamViewer ID";
            this.itemTvId.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemTvPassword
            // 
            this.itemTvPassword.Control = this.txtTvPassword;
            this.itemTvPassword.Location = new System.Drawing.Point(0, 72);
            this.itemTvPassword.Name = "itemTvPassword";
            this.itemTvPassword.Size = new System.Drawing.Size(416, 24);
            this.itemTvPassword.Text = "TV Password";
            this.itemTvPassword.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemAdId
            // 
            this.itemAdId.Control = this.txtAdId;
            this.itemAdId.Location = new System.Drawing.Point(0, 96);
            this.itemAdId.Name = "itemAdId";
            this.itemAdId.Size = new System.Drawing.Size(416, 24);
            this.itemAdId.Text = "AnyDesk ID";
            this.itemAdId.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemAdPassword
            // 
            this.itemAdPassword.Control = this.txtAdPassword;
            this.itemAdPassword.Location = new System.Drawing.Point(0, 120);
            this.itemAdPassword.Name = "itemAdPassword";
            this.itemAdPassword.Size = new System.Drawing.Size(416, 24);
            this.itemAdPassword.Text = "AD Password";
            this.itemAdPassword.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemConnectAnyDesk
            // 
            this.itemConnectAnyDesk.Control = this.btnConnectAnyDesk;
            this.itemConnectAnyDesk.Location = new System.Drawing.Point(208, 144);
            this.itemConnectAnyDesk.MaxSize = new System.Drawing.Size(0, 44);
            this.itemConnectAnyDesk.MinSize = new System.Drawing.Size(80, 44);
            this.itemConnectAnyDesk.Name = "itemConnectAnyDesk";
            this.itemConnectAnyDesk.Size = new System.Drawing.Size(208, 44);
            this.itemConnectAnyDesk.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemConnectAnyDesk.TextVisible = false;
            // 
            // itemConnect
            // 
            this.itemConnect.Control = this.btnConnect;
            this.itemConnect.Location = new System.Drawing.Point(0, 144);
            this.itemConnect.MaxSize = new System.Drawing.Size(0, 44);
            this.itemConnect.MinSize = new System.Drawing.Size(120, 44);
            this.itemConnect.Name = "itemConnect";
            this.itemConnect.Size = new System.Drawing.Size(208, 44);
            this.itemConnect.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemConnect.TextVisible = false;
            // 
            // tabDetails
            // 
            this.tabDetails.Location = new System.Drawing.Point(0, 233);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.SelectedTabPage = this.lcgBranch;
            this.tabDetails.Size = new System.Drawing.Size(440, 456);
            this.tabDetails.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgBranch,
            this.lcgContacts,
            this.lcgLogins,
            this.lcgRouters,
            this.lcgSms,
            this.lcgPcNotes});
            // 
            // lcgBranch
            // 
            this.lcgBranch.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemBranchName,
            this.itemGroup,
            this.itemBranchTel,
            this.itemAddress,
            this.itemPort,
            this.itemBranchStatus,
            this.itemTestBranch,
            this.itemBranchNotes});
            this.lcgBranch.Location = new System.Drawing.Point(0, 0);
            this.lcgBranch.Name = "lcgBranch";
            this.lcgBranch.Size = new System.Drawing.Size(416, 457);
            this.lcgBranch.Text = "Branch";
            // 
            // itemBranchName
            // 
            this.itemBranchName.Control = this.txtBranchName;
            this.itemBranchName.Location = new System.Drawing.Point(0, 0);
            this.itemBranchName.Name = "itemBranchName";
            this.itemBranchName.Size = new System.Drawing.Size(416, 24);
            this.itemBranchName.Text = "Branch";
            this.itemBranchName.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemGroup
            // 
            this.itemGroup.Control = this.cboGroup;
            this.itemGroup.Location = new System.Drawing.Point(0, 24);
            this.itemGroup.Name = "itemGroup";
            this.itemGroup.Size = new System.Drawing.Size(416, 24);
            this.itemGroup.Text = "Group";
            this.itemGroup.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemBranchTel
            // 
            this.itemBranchTel.Control = this.txtBranchTel;
            this.itemBranchTel.Location = new System.Drawing.Point(0, 48);
            this.itemBranchTel.Name = "itemBranchTel";
            this.itemBranchTel.Size = new System.Drawing.Size(416, 24);
            this.itemBranchTel.Text = "Telephone";
            this.itemBranchTel.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemAddress
            // 
            this.itemAddress.Control = this.txtAddress;
            this.itemAddress.Location = new System.Drawing.Point(0, 72);
            this.itemAddress.Name = "itemAddress";
            this.itemAddress.Size = new System.Drawing.Size(416, 24);
            this.itemAddress.Text = "Address / Host";
            this.itemAddress.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemPort
            // 
            this.itemPort.Control = this.spnPort;
            this.itemPort.Location = new System.Drawing.Point(0, 96);
            this.itemPort.Name = "itemPort";
            this.itemPort.Size = new System.Drawing.Size(416, 24);
            this.itemPort.Text = "Port";
            this.itemPort.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemBranchStatus
            // 
            this.itemBranchStatus.Control = this.lblBranchStatus;
            this.itemBranchStatus.Location = new System.Drawing.Point(0, 120);
            this.itemBranchStatus.Name = "itemBranchStatus";
            this.itemBranchStatus.Size = new System.Drawing.Size(416, 17);
            this.itemBranchStatus.TextVisible = false;
            // 
            // itemTestBranch
            // 
            this.itemTestBranch.Control = this.btnTestBranch;
            this.itemTestBranch.Location = new System.Drawing.Point(0, 137);
            this.itemTestBranch.Name = "itemTestBranch";
            this.itemTestBranch.Size = new System.Drawing.Size(416, 30);
            this.itemTestBranch.TextVisible = false;
            // 
            // itemBranchNotes
            // 
            this.itemBranchNotes.Control = this.memBranchNotes;
            this.itemBranchNotes.Location = new System.Drawing.Point(0, 167);
            this.itemBranchNotes.Name = "itemBranchNotes";
            this.itemBranchNotes.Size = new System.Drawing.Size(416, 290);
            this.itemBranchNotes.Text = "Notes";
            this.itemBranchNotes.TextLocation = DevExpress.Utils.Locations.Top;
            this.itemBranchNotes.TextSize = new System.Drawing.Size(88, 13);
            // 
            // lcgContacts
            // 
            this.lcgContacts.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemContactName1,
            this.itemContactNo1,
            this.itemContactName2,
            this.itemContactNo2,
            this.itemContactName3,
            this.itemContactNo3,
            this.itemContactName4,
            this.itemContactNo4,
            this.emptyContacts});
            this.lcgContacts.Location = new System.Drawing.Point(0, 0);
            this.lcgContacts.Name = "lcgContacts";
            this.lcgContacts.Size = new System.Drawing.Size(416, 457);
            this.lcgContacts.Text = "Contacts";
            // 
            // itemContactName1
            // 
            this.itemContactName1.Control = this.txtContactName1;
            this.itemContactName1.Location = new System.Drawing.Point(0, 0);
            this.itemContactName1.Name = "itemContactName1";
            this.itemContactName1.Size = new System.Drawing.Size(208, 40);
            this.itemContactName1.Text = "Contact 1";
            this.itemContactName1.TextLocation = DevExpress.Utils.Locations.Top;
            this.itemContactName1.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemContactNo1
            // 
            this.itemContactNo1.Control = this.txtContactNo1;
            this.itemContactNo1.Location = new System.Drawing.Point(208, 0);
            this.itemContactNo1.Name = "itemContactNo1";
            this.itemContactNo1.Size = new System.Drawing.Size(208, 40);
            this.itemContactNo1.Text = "Number";
            this.itemContactNo1.TextLocation = DevExpress.Utils.Locations.Top;
            this.itemContactNo1.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemContactName2
            // 
            this.itemContactName2.Control = this.txtContactName2;
            this.itemContactName2.Location = new System.Drawing.Point(0, 40);
            this.itemContactName2.Name = "itemContactName2";
            this.itemContactName2.Size = new System.Drawing.Size(208, 40);
            this.itemContactName2.Text = "Contact 2";
            this.itemContactName2.TextLocation = DevExpress.Utils.Locations.Top;
            this.itemContactName2.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemContactNo2
            // 
            this.itemContactNo2.Control = this.txtContactNo2;
            this.itemContactNo2.Location = new System.Drawing.Point(208, 40);
            this.itemContactNo2.Name = "itemContactNo2";
            this.itemContactNo2.Size = new System.Drawing.Size(208, 40);
            this.itemContactNo2.Text = "Number";
            this.itemContactNo2.TextLocation = DevExpress.Utils.Locations.Top;
            this.itemContactNo2.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemContactName3
            // 
            this.itemContactName3.Control = this.txtContactName3;
            this.itemContactName3.Location = new System.Drawing.Point(0, 80);
            this.itemContactName3.Name = "itemContactName3";
            this.itemContactName3.Size = new System.Drawing.Size(208, 40);
            this.itemContactName3.Text = "Contact 3";
            this.itemContactName3.TextLocation = DevExpress.Utils.Locations.Top;
            this.itemContactName3.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemContactNo3
            // 
            this.itemContactNo3.Control = this.txtContactNo3;
            this.itemContactNo3.Location = new System.Drawing.Point(208, 80);
            this.itemContactNo3.Name = "itemContactNo3";
            this.itemContactNo3.Size = new System.Drawing.Size(208, 40);
            this.itemContactNo3.Text = "Number";
            this.itemContactNo3.TextLocation = DevExpress.Utils.Locations.Top;
            this.itemContactNo3.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemContactName4
            // 
            this.itemContactName4.Control = this.txtContactName4;
            this.itemContactName4.Location = new System.Drawing.Point(0, 120);
            this.itemContactName4.Name = "itemContactName4";
            this.itemContactName4.Size = new System.Drawing.Size(208, 40);
            this.itemContactName4.Text = "Contact 4";
            this.itemContactName4.TextLocation = DevExpress.Utils.Locations.Top;
            this.itemContactName4.TextSize = new System.Drawing.Size(88, 13);
            // 
            // itemContactNo4
            // 
            this.itemContactNo4.Control = this.txtContactNo4;
            this.itemContactNo4.Location = new System.Drawing.Point(208, 120);
            this.itemContactNo4.Name = "itemContactNo4";
            this.itemContactNo4.Size = new System.Drawing.Size(208, 40);
            this.itemContactNo4.Text = "Number";
            this.itemContactNo4.TextLocation = DevExpress.Utils.Locations.Top;
            this.itemContactNo4.TextSize = new System.Drawing.Size(88, 13);
            // 
            // emptyContacts
            // 
            this.emptyContacts.AllowHotTrack = false;
            this.emptyContacts.Location = new System.Drawing.Point(0, 160);
            this.emptyContacts.Name = "emptyContacts";
            this.emptyContacts.Size = new System.Drawing.Size(416, 297);
            this.emptyContacts.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcgLogins
            // 
            this.lcgLogins.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemLogins});
            this.lcgLogins.Location = new System.Drawing.Point(0, 0);
            this.lcgLogins.Name = "lcgLogins";
            this.lcgLogins.Size = new System.Drawing.Size(416, 457);
            this.lcgLogins.Text = "Logins";
            // 
            // itemLogins
            // 
            this.itemLogins.Control = this.gridLogins;
            this.itemLogins.Location = new System.Drawing.Point(0, 0);
            this.itemLogins.Name = "itemLogins";
            this.itemLogins.Size = new System.Drawing.Size(416, 457);
            this.itemLogins.TextVisible = false;
            // 
            // lcgPcNotes
            // 
            this.lcgPcNotes.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemPcNotes});
            this.lcgPcNotes.Location = new System.Drawing.Point(0, 0);
            this.lcgPcNotes.Name = "lcgPcNotes";
            this.lcgPcNotes.Size = new System.Drawing.Size(416, 457);
            this.lcgPcNotes.Text = "PC Notes";
            // 
            // itemPcNotes
            // 
            this.itemPcNotes.Control = this.memPcNotes;
            this.itemPcNotes.Location = new System.Drawing.Point(0, 0);
            this.itemPcNotes.Name = "itemPcNotes";
            this.itemPcNotes.Size = new System.Drawing.Size(416, 457);
            this.itemPcNotes.TextVisible = false;
            // 
            // lcgRouters
            // 
            this.lcgRouters.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemRouters});
            this.lcgRouters.Location = new System.Drawing.Point(0, 0);
            this.lcgRouters.Name = "lcgRouters";
            this.lcgRouters.Size = new System.Drawing.Size(416, 457);
            this.lcgRouters.Text = "Routers";
            // 
            // itemRouters
            // 
            this.itemRouters.Control = this.gridRouters;
            this.itemRouters.Location = new System.Drawing.Point(0, 0);
            this.itemRouters.Name = "itemRouters";
            this.itemRouters.Size = new System.Drawing.Size(416, 457);
            this.itemRouters.TextVisible = false;
            // 
            // lcgSms
            // 
            this.lcgSms.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemSms});
            this.lcgSms.Location = new System.Drawing.Point(0, 0);
            this.lcgSms.Name = "lcgSms";
            this.lcgSms.Size = new System.Drawing.Size(416, 457);
            this.lcgSms.Text = "SMS";
            // 
            // itemSms
            // 
            this.itemSms.Control = this.gridSms;
            this.itemSms.Location = new System.Drawing.Point(0, 0);
            this.itemSms.Name = "itemSms";
            this.itemSms.Size = new System.Drawing.Size(416, 457);
            this.itemSms.TextVisible = false;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1384, 860);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbonControl);
            this.Name = "FrmMain";
            this.Ribbon = this.ribbonControl;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = AppTitle;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitMain.Panel1)).EndInit();
            splitMain.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitMain.Panel2)).EndInit();
            splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitMain)).EndInit();
            splitMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repoPasswordMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repoFindId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutDetails)).EndInit();
            layoutDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(txtPcName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsComputer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtPcIp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTvId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTvPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtAdId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtAdPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(memPcNotes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtBranchName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsBranch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cboGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtBranchTel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spnPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(memBranchNotes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtContactName1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtContactNo1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtContactName2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtContactNo2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtContactName3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtContactNo3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtContactName4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtContactNo4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridLogins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvLogins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repoPasswordLogins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridRouters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvRouters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repoPasswordRouters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridSms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvSms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repoPasswordSms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgComputer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemPcName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemPcIp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemTvId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemTvPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemAdId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemAdPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemConnectAnyDesk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tabDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgBranch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemBranchName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemBranchTel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemBranchStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemTestBranch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemBranchNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemContactName1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemContactNo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemContactName2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemContactNo2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemContactName3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemContactNo3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemContactName4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemContactNo4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptyContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgLogins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemLogins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgPcNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemPcNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgRouters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemRouters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgSms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemSms)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
