namespace KWICFinder4
{
    partial class Form1
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.recentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.searchEnvironmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveEnvironmentToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreEnvironmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.networkDriveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.encodingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uTF16ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uTF8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shiftJISToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eUCJPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iso2022jpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aSCIIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gb2312ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.big5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ksc56011987ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.autoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeHTMLTagToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.wordWrapToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.editModeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.listToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grepListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kWICListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tagsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.grepAndReplaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historyClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addressBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addressClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consoleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.explorerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutKWICFinderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.goBackToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.goForwardToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.previewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.searchToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.searchToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.stopToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.pathToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.upToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.listToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.detailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.largeIconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smallIconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.uTF16ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.uTF8ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.shiftJISToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.eUCJPToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.iso2022jpToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.aSCIIToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.gb2312ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.big5ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ksc56011987ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton3 = new System.Windows.Forms.ToolStripDropDownButton();
            this.readOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.textToolStripMenuItem,
            this.listToolStripMenuItem,
            this.toolStripMenuItem2,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripButton,
            this.toolStripSeparator1,
            this.goBackToolStripButton,
            this.goForwardToolStripButton,
            this.toolStripSeparator2,
            this.printToolStripButton,
            this.previewToolStripButton,
            this.toolStripSeparator3,
            this.toolStripDropDownButton1});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchToolStripComboBox,
            this.searchToolStripButton,
            this.stopToolStripButton,
            this.pathToolStripComboBox,
            this.upToolStripButton,
            this.refreshToolStripButton});
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Resize += new System.EventHandler(this.toolStrip2_Resize);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel4,
            this.toolStripDropDownButton2,
            this.toolStripDropDownButton3});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator10,
            this.recentFilesToolStripMenuItem,
            this.toolStripSeparator13,
            this.searchEnvironmentToolStripMenuItem,
            this.networkDriveToolStripMenuItem,
            this.toolStripSeparator14,
            this.printToolStripMenuItem,
            this.previewToolStripMenuItem,
            this.toolStripSeparator4,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Text = "&New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Text = "Save &As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // recentFilesToolStripMenuItem
            // 
            this.recentFilesToolStripMenuItem.Name = "recentFilesToolStripMenuItem";
            this.recentFilesToolStripMenuItem.Text = "Recent &Files";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // searchEnvironmentToolStripMenuItem
            // 
            this.searchEnvironmentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveEnvironmentToolStripMenuItem1,
            this.restoreEnvironmentToolStripMenuItem});
            this.searchEnvironmentToolStripMenuItem.Name = "searchEnvironmentToolStripMenuItem";
            this.searchEnvironmentToolStripMenuItem.Text = "Search &Environment";
            // 
            // saveEnvironmentToolStripMenuItem1
            // 
            this.saveEnvironmentToolStripMenuItem1.Name = "saveEnvironmentToolStripMenuItem1";
            this.saveEnvironmentToolStripMenuItem1.Text = "&Save...";
            this.saveEnvironmentToolStripMenuItem1.Click += new System.EventHandler(this.saveEnvironmentToolStripMenuItem_Click);
            // 
            // restoreEnvironmentToolStripMenuItem
            // 
            this.restoreEnvironmentToolStripMenuItem.Name = "restoreEnvironmentToolStripMenuItem";
            this.restoreEnvironmentToolStripMenuItem.Text = "&Restore...";
            this.restoreEnvironmentToolStripMenuItem.Click += new System.EventHandler(this.restoreEnvironmentToolStripMenuItem_Click);
            // 
            // networkDriveToolStripMenuItem
            // 
            this.networkDriveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem});
            this.networkDriveToolStripMenuItem.Name = "networkDriveToolStripMenuItem";
            this.networkDriveToolStripMenuItem.Text = "Network &Drive";
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Text = "&Connect...";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Text = "&Disconnect...";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Text = "&Print...";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // previewToolStripMenuItem
            // 
            this.previewToolStripMenuItem.Name = "previewToolStripMenuItem";
            this.previewToolStripMenuItem.Text = "Print Pre&view...";
            this.previewToolStripMenuItem.Click += new System.EventHandler(this.previewToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // textToolStripMenuItem
            // 
            this.textToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.selectAllToolStripMenuItem,
            this.toolStripSeparator9,
            this.findToolStripMenuItem,
            this.nextToolStripMenuItem,
            this.previousToolStripMenuItem,
            this.replaceToolStripMenuItem,
            this.toolStripSeparator11,
            this.encodingToolStripMenuItem,
            this.removeHTMLTagToolStripMenuItem1,
            this.wordWrapToolStripMenuItem1,
            this.editModeToolStripMenuItem1});
            this.textToolStripMenuItem.Name = "textToolStripMenuItem";
            this.textToolStripMenuItem.Text = "&Text";
            this.textToolStripMenuItem.DropDownOpening += new System.EventHandler(this.textToolStripMenuItem_DropDownOpening);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Text = "Cu&t";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Text = "&Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Text = "Select &All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.Text = "&Find...";
            this.findToolStripMenuItem.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
            // 
            // nextToolStripMenuItem
            // 
            this.nextToolStripMenuItem.Name = "nextToolStripMenuItem";
            this.nextToolStripMenuItem.Text = "Find &Next";
            this.nextToolStripMenuItem.Click += new System.EventHandler(this.nextToolStripMenuItem_Click);
            // 
            // previousToolStripMenuItem
            // 
            this.previousToolStripMenuItem.Name = "previousToolStripMenuItem";
            this.previousToolStripMenuItem.Text = "Find Pre&vious";
            this.previousToolStripMenuItem.Click += new System.EventHandler(this.previousToolStripMenuItem_Click);
            // 
            // replaceToolStripMenuItem
            // 
            this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
            this.replaceToolStripMenuItem.Text = "&Replace...";
            this.replaceToolStripMenuItem.Click += new System.EventHandler(this.replaceToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // encodingToolStripMenuItem
            // 
            this.encodingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uTF16ToolStripMenuItem,
            this.uTF8ToolStripMenuItem,
            this.shiftJISToolStripMenuItem,
            this.eUCJPToolStripMenuItem,
            this.iso2022jpToolStripMenuItem,
            this.aSCIIToolStripMenuItem,
            this.gb2312ToolStripMenuItem,
            this.big5ToolStripMenuItem,
            this.ksc56011987ToolStripMenuItem,
            this.toolStripSeparator12,
            this.autoToolStripMenuItem});
            this.encodingToolStripMenuItem.Name = "encodingToolStripMenuItem";
            this.encodingToolStripMenuItem.Text = "&Encoding";
            this.encodingToolStripMenuItem.DropDownOpening += new System.EventHandler(this.encodingToolStripMenuItem_DropDownOpening);
            // 
            // uTF16ToolStripMenuItem
            // 
            this.uTF16ToolStripMenuItem.Name = "uTF16ToolStripMenuItem";
            this.uTF16ToolStripMenuItem.Text = "UTF-16";
            this.uTF16ToolStripMenuItem.Click += new System.EventHandler(this.uTF16ToolStripMenuItem_Click);
            // 
            // uTF8ToolStripMenuItem
            // 
            this.uTF8ToolStripMenuItem.Name = "uTF8ToolStripMenuItem";
            this.uTF8ToolStripMenuItem.Text = "UTF-8";
            this.uTF8ToolStripMenuItem.Click += new System.EventHandler(this.uTF8ToolStripMenuItem_Click);
            // 
            // shiftJISToolStripMenuItem
            // 
            this.shiftJISToolStripMenuItem.Name = "shiftJISToolStripMenuItem";
            this.shiftJISToolStripMenuItem.Text = "Shift_JIS";
            this.shiftJISToolStripMenuItem.Click += new System.EventHandler(this.shiftJISToolStripMenuItem_Click);
            // 
            // eUCJPToolStripMenuItem
            // 
            this.eUCJPToolStripMenuItem.Name = "eUCJPToolStripMenuItem";
            this.eUCJPToolStripMenuItem.Text = "EUC-JP";
            this.eUCJPToolStripMenuItem.Click += new System.EventHandler(this.eUCJPToolStripMenuItem_Click);
            // 
            // iso2022jpToolStripMenuItem
            // 
            this.iso2022jpToolStripMenuItem.Name = "iso2022jpToolStripMenuItem";
            this.iso2022jpToolStripMenuItem.Text = "ISO-2022-JP";
            this.iso2022jpToolStripMenuItem.Click += new System.EventHandler(this.jISToolStripMenuItem_Click);
            // 
            // aSCIIToolStripMenuItem
            // 
            this.aSCIIToolStripMenuItem.Name = "aSCIIToolStripMenuItem";
            this.aSCIIToolStripMenuItem.Text = "ASCII";
            this.aSCIIToolStripMenuItem.Click += new System.EventHandler(this.aSCIIToolStripMenuItem_Click);
            // 
            // gb2312ToolStripMenuItem
            // 
            this.gb2312ToolStripMenuItem.Name = "gb2312ToolStripMenuItem";
            this.gb2312ToolStripMenuItem.Text = "GB2312";
            this.gb2312ToolStripMenuItem.Click += new System.EventHandler(this.gb2312ToolStripMenuItem_Click);
            // 
            // big5ToolStripMenuItem
            // 
            this.big5ToolStripMenuItem.Name = "big5ToolStripMenuItem";
            this.big5ToolStripMenuItem.Text = "Big5";
            this.big5ToolStripMenuItem.Click += new System.EventHandler(this.big5ToolStripMenuItem_Click);
            // 
            // ksc56011987ToolStripMenuItem
            // 
            this.ksc56011987ToolStripMenuItem.Name = "ksc56011987ToolStripMenuItem";
            this.ksc56011987ToolStripMenuItem.Text = "KS C 5601-1987";
            this.ksc56011987ToolStripMenuItem.Click += new System.EventHandler(this.ksc56011987ToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // autoToolStripMenuItem
            // 
            this.autoToolStripMenuItem.Name = "autoToolStripMenuItem";
            this.autoToolStripMenuItem.Text = "Auto Detect";
            this.autoToolStripMenuItem.Click += new System.EventHandler(this.autoToolStripMenuItem_Click);
            // 
            // removeHTMLTagToolStripMenuItem1
            // 
            this.removeHTMLTagToolStripMenuItem1.Name = "removeHTMLTagToolStripMenuItem1";
            this.removeHTMLTagToolStripMenuItem1.Text = "Remove &HTML Tag";
            this.removeHTMLTagToolStripMenuItem1.Click += new System.EventHandler(this.removeHTMLTagToolStripMenuItem1_Click);
            // 
            // wordWrapToolStripMenuItem1
            // 
            this.wordWrapToolStripMenuItem1.Name = "wordWrapToolStripMenuItem1";
            this.wordWrapToolStripMenuItem1.Text = "&Word Wrap";
            this.wordWrapToolStripMenuItem1.Click += new System.EventHandler(this.wordWrapToolStripMenuItem1_Click);
            // 
            // editModeToolStripMenuItem1
            // 
            this.editModeToolStripMenuItem1.Name = "editModeToolStripMenuItem1";
            this.editModeToolStripMenuItem1.Text = "E&dit Mode";
            this.editModeToolStripMenuItem1.Click += new System.EventHandler(this.editModeToolStripMenuItem1_Click);
            // 
            // listToolStripMenuItem
            // 
            this.listToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.grepListToolStripMenuItem,
            this.kWICListToolStripMenuItem,
            this.tagsToolStripMenuItem});
            this.listToolStripMenuItem.Name = "listToolStripMenuItem";
            this.listToolStripMenuItem.Text = "&List";
            this.listToolStripMenuItem.DropDownOpening += new System.EventHandler(this.listToolStripMenuItem_DropDownOpening);
            // 
            // grepListToolStripMenuItem
            // 
            this.grepListToolStripMenuItem.Name = "grepListToolStripMenuItem";
            this.grepListToolStripMenuItem.Text = "&Grep List";
            this.grepListToolStripMenuItem.Click += new System.EventHandler(this.grepListToolStripMenuItem_Click_1);
            // 
            // kWICListToolStripMenuItem
            // 
            this.kWICListToolStripMenuItem.Name = "kWICListToolStripMenuItem";
            this.kWICListToolStripMenuItem.Text = "&KWIC List";
            this.kWICListToolStripMenuItem.Click += new System.EventHandler(this.kwicListToolStripMenuItem_Click);
            // 
            // tagsToolStripMenuItem
            // 
            this.tagsToolStripMenuItem.Name = "tagsToolStripMenuItem";
            this.tagsToolStripMenuItem.Text = "&Tags";
            this.tagsToolStripMenuItem.Click += new System.EventHandler(this.tagsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchToolStripMenuItem,
            this.stopToolStripMenuItem,
            this.toolStripSeparator6,
            this.grepAndReplaceToolStripMenuItem,
            this.historyToolStripMenuItem,
            this.addressBarToolStripMenuItem,
            this.toolStripSeparator5,
            this.settingsToolStripMenuItem});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "&Search";
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.Text = "&Search";
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Text = "S&top";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // grepAndReplaceToolStripMenuItem
            // 
            this.grepAndReplaceToolStripMenuItem.Name = "grepAndReplaceToolStripMenuItem";
            this.grepAndReplaceToolStripMenuItem.Text = "&Grep && Replace...";
            this.grepAndReplaceToolStripMenuItem.Click += new System.EventHandler(this.grepAndReplaceToolStripMenuItem_Click);
            // 
            // historyToolStripMenuItem
            // 
            this.historyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.historyClearToolStripMenuItem});
            this.historyToolStripMenuItem.Name = "historyToolStripMenuItem";
            this.historyToolStripMenuItem.Text = "&History";
            // 
            // historyClearToolStripMenuItem
            // 
            this.historyClearToolStripMenuItem.Name = "historyClearToolStripMenuItem";
            this.historyClearToolStripMenuItem.Text = "&Clear";
            this.historyClearToolStripMenuItem.Click += new System.EventHandler(this.historyClearToolStripMenuItem_Click);
            // 
            // addressBarToolStripMenuItem
            // 
            this.addressBarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addressClearToolStripMenuItem});
            this.addressBarToolStripMenuItem.Name = "addressBarToolStripMenuItem";
            this.addressBarToolStripMenuItem.Text = "&Address Bar";
            // 
            // addressClearToolStripMenuItem
            // 
            this.addressClearToolStripMenuItem.Name = "addressClearToolStripMenuItem";
            this.addressClearToolStripMenuItem.Text = "&Clear";
            this.addressClearToolStripMenuItem.Click += new System.EventHandler(this.addressClearToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Text = "Se&ttings...";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.consoleToolStripMenuItem,
            this.explorerToolStripMenuItem,
            this.searchToolStripMenuItem1,
            this.toolStripSeparator7,
            this.resetToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "&View";
            this.viewToolStripMenuItem.DropDownOpening += new System.EventHandler(this.viewToolStripMenuItem_DropDownOpening);
            // 
            // consoleToolStripMenuItem
            // 
            this.consoleToolStripMenuItem.Name = "consoleToolStripMenuItem";
            this.consoleToolStripMenuItem.Text = "&Console";
            this.consoleToolStripMenuItem.Click += new System.EventHandler(this.consoleToolStripMenuItem_Click);
            // 
            // explorerToolStripMenuItem
            // 
            this.explorerToolStripMenuItem.Name = "explorerToolStripMenuItem";
            this.explorerToolStripMenuItem.Text = "&Explorer";
            this.explorerToolStripMenuItem.Click += new System.EventHandler(this.explorerToolStripMenuItem_Click);
            // 
            // searchToolStripMenuItem1
            // 
            this.searchToolStripMenuItem1.Name = "searchToolStripMenuItem1";
            this.searchToolStripMenuItem1.Text = "&Search";
            this.searchToolStripMenuItem1.Click += new System.EventHandler(this.searchToolStripMenuItem1_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Text = "&Reset Layout";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1,
            this.toolStripSeparator8,
            this.aboutKWICFinderToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Text = "&Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // aboutKWICFinderToolStripMenuItem
            // 
            this.aboutKWICFinderToolStripMenuItem.Name = "aboutKWICFinderToolStripMenuItem";
            this.aboutKWICFinderToolStripMenuItem.Text = "&About KWICFinder...";
            this.aboutKWICFinderToolStripMenuItem.Click += new System.EventHandler(this.aboutKWICFinderToolStripMenuItem_Click);
            // 
            // settingsToolStripButton
            // 
            this.settingsToolStripButton.Name = "settingsToolStripButton";
            this.settingsToolStripButton.Text = "Settings";
            this.settingsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.settingsToolStripButton.Click += new System.EventHandler(this.settingsToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // goBackToolStripButton
            // 
            this.goBackToolStripButton.Name = "goBackToolStripButton";
            this.goBackToolStripButton.Text = "Back";
            this.goBackToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.goBackToolStripButton.Click += new System.EventHandler(this.goBackToolStripButton_Click);
            // 
            // goForwardToolStripButton
            // 
            this.goForwardToolStripButton.Name = "goForwardToolStripButton";
            this.goForwardToolStripButton.Text = "Forward";
            this.goForwardToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.goForwardToolStripButton.Click += new System.EventHandler(this.goForwardToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Text = "Print";
            this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
            // 
            // previewToolStripButton
            // 
            this.previewToolStripButton.Name = "previewToolStripButton";
            this.previewToolStripButton.Text = "Preview";
            this.previewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.previewToolStripButton.Click += new System.EventHandler(this.previewToolStripButton_Click);
            // 
            // searchToolStripComboBox
            // 
            this.searchToolStripComboBox.Name = "searchToolStripComboBox";
            this.searchToolStripComboBox.Size = new System.Drawing.Size(200, 25);
            this.searchToolStripComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchToolStripComboBox_KeyDown);
            // 
            // searchToolStripButton
            // 
            this.searchToolStripButton.Name = "searchToolStripButton";
            this.searchToolStripButton.Text = "Search";
            this.searchToolStripButton.Image = new System.Drawing.Bitmap(16, 16);
            this.searchToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.searchToolStripButton.Click += new System.EventHandler(this.searchToolStripButton_Click);
            // 
            // stopToolStripButton
            // 
            this.stopToolStripButton.Name = "stopToolStripButton";
            this.stopToolStripButton.Text = "Stop";
            this.stopToolStripButton.Image = new System.Drawing.Bitmap(16, 16);
            this.stopToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.stopToolStripButton.Click += new System.EventHandler(this.stopToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // pathToolStripComboBox
            // 
            this.pathToolStripComboBox.Name = "pathToolStripComboBox";
            this.pathToolStripComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pathToolStripComboBox_KeyDown);
            this.pathToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.pathToolStripComboBox_SelectedIndexChanged);
            // 
            // upToolStripButton
            // 
            this.upToolStripButton.Name = "upToolStripButton";
            this.upToolStripButton.Text = "Up";
            this.upToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.upToolStripButton.Click += new System.EventHandler(this.upToolStripButton_Click);
            // 
            // refreshToolStripButton
            // 
            this.refreshToolStripButton.Name = "refreshToolStripButton";
            this.refreshToolStripButton.Text = "Refresh";
            this.refreshToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.refreshToolStripButton.Click += new System.EventHandler(this.refreshToolStripButton_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.listToolStripMenuItem1,
            this.detailsToolStripMenuItem,
            this.largeIconToolStripMenuItem,
            this.smallIconToolStripMenuItem});
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Text = "View";
            // 
            // listToolStripMenuItem1
            // 
            this.listToolStripMenuItem1.Name = "listToolStripMenuItem1";
            this.listToolStripMenuItem1.Text = "&List";
            this.listToolStripMenuItem1.Click += new System.EventHandler(this.listToolStripMenuItem1_Click);
            // 
            // detailsToolStripMenuItem
            // 
            this.detailsToolStripMenuItem.Name = "detailsToolStripMenuItem";
            this.detailsToolStripMenuItem.Text = "&Details";
            this.detailsToolStripMenuItem.Click += new System.EventHandler(this.detailsToolStripMenuItem_Click);
            // 
            // largeIconToolStripMenuItem
            // 
            this.largeIconToolStripMenuItem.Name = "largeIconToolStripMenuItem";
            this.largeIconToolStripMenuItem.Text = "L&arge Icons";
            this.largeIconToolStripMenuItem.Click += new System.EventHandler(this.largeIconToolStripMenuItem_Click);
            // 
            // smallIconToolStripMenuItem
            // 
            this.smallIconToolStripMenuItem.Name = "smallIconToolStripMenuItem";
            this.smallIconToolStripMenuItem.Text = "&Small Icons";
            this.smallIconToolStripMenuItem.Click += new System.EventHandler(this.smallIconToolStripMenuItem_Click);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "";
            this.toolStripStatusLabel1.Spring = true;
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Text = "";
            // 
            // toolStripDropDownButton2
            // 
            this.toolStripDropDownButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uTF16ToolStripMenuItem2,
            this.uTF8ToolStripMenuItem2,
            this.shiftJISToolStripMenuItem2,
            this.eUCJPToolStripMenuItem2,
            this.iso2022jpToolStripMenuItem2,
            this.aSCIIToolStripMenuItem2,
            this.gb2312ToolStripMenuItem2,
            this.big5ToolStripMenuItem2,
            this.ksc56011987ToolStripMenuItem2});
            this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.Text = "";
            this.toolStripDropDownButton2.Click += new System.EventHandler(this.toolStripDropDownButton2_Click);
            this.toolStripDropDownButton2.DropDownOpening += new System.EventHandler(this.toolStripDropDownButton2_DropDownOpening);
            // 
            // uTF16ToolStripMenuItem2
            // 
            this.uTF16ToolStripMenuItem2.Name = "uTF16ToolStripMenuItem2";
            this.uTF16ToolStripMenuItem2.Text = "UTF-16";
            this.uTF16ToolStripMenuItem2.Click += new System.EventHandler(this.uTF16ToolStripMenuItem2_Click);
            // 
            // uTF8ToolStripMenuItem2
            // 
            this.uTF8ToolStripMenuItem2.Name = "uTF8ToolStripMenuItem2";
            this.uTF8ToolStripMenuItem2.Text = "UTF-8";
            this.uTF8ToolStripMenuItem2.Click += new System.EventHandler(this.uTF8ToolStripMenuItem2_Click);
            // 
            // shiftJISToolStripMenuItem2
            // 
            this.shiftJISToolStripMenuItem2.Name = "shiftJISToolStripMenuItem2";
            this.shiftJISToolStripMenuItem2.Text = "Shift_JIS";
            this.shiftJISToolStripMenuItem2.Click += new System.EventHandler(this.shiftJISToolStripMenuItem2_Click);
            // 
            // eUCJPToolStripMenuItem2
            // 
            this.eUCJPToolStripMenuItem2.Name = "eUCJPToolStripMenuItem2";
            this.eUCJPToolStripMenuItem2.Text = "EUC-JP";
            this.eUCJPToolStripMenuItem2.Click += new System.EventHandler(this.eUCJPToolStripMenuItem2_Click);
            // 
            // iso2022jpToolStripMenuItem2
            // 
            this.iso2022jpToolStripMenuItem2.Name = "iso2022jpToolStripMenuItem2";
            this.iso2022jpToolStripMenuItem2.Text = "ISO-2022-JP";
            this.iso2022jpToolStripMenuItem2.Click += new System.EventHandler(this.iso2022jpToolStripMenuItem2_Click);
            // 
            // aSCIIToolStripMenuItem2
            // 
            this.aSCIIToolStripMenuItem2.Name = "aSCIIToolStripMenuItem2";
            this.aSCIIToolStripMenuItem2.Text = "ASCII";
            this.aSCIIToolStripMenuItem2.Click += new System.EventHandler(this.aSCIIToolStripMenuItem2_Click);
            // 
            // gb2312ToolStripMenuItem2
            // 
            this.gb2312ToolStripMenuItem2.Name = "gb2312ToolStripMenuItem2";
            this.gb2312ToolStripMenuItem2.Text = "GB2312";
            this.gb2312ToolStripMenuItem2.Click += new System.EventHandler(this.gb2312ToolStripMenuItem2_Click);
            // 
            // big5ToolStripMenuItem2
            // 
            this.big5ToolStripMenuItem2.Name = "big5ToolStripMenuItem2";
            this.big5ToolStripMenuItem2.Text = "Big5";
            this.big5ToolStripMenuItem2.Click += new System.EventHandler(this.big5ToolStripMenuItem2_Click);
            // 
            // ksc56011987ToolStripMenuItem2
            // 
            this.ksc56011987ToolStripMenuItem2.Name = "ksc56011987ToolStripMenuItem2";
            this.ksc56011987ToolStripMenuItem2.Text = "KS C 5601-1987";
            this.ksc56011987ToolStripMenuItem2.Click += new System.EventHandler(this.ksc56011987ToolStripMenuItem2_Click);
            // 
            // toolStripDropDownButton3
            // 
            this.toolStripDropDownButton3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readOnlyToolStripMenuItem,
            this.editableToolStripMenuItem});
            this.toolStripDropDownButton3.Name = "toolStripDropDownButton3";
            this.toolStripDropDownButton3.Text = "";
            this.toolStripDropDownButton3.Click += new System.EventHandler(this.toolStripDropDownButton3_Click);
            this.toolStripDropDownButton3.DropDownOpening += new System.EventHandler(this.toolStripDropDownButton3_DropDownOpening);
            // 
            // readOnlyToolStripMenuItem
            // 
            this.readOnlyToolStripMenuItem.Name = "readOnlyToolStripMenuItem";
            this.readOnlyToolStripMenuItem.Text = "Read Only";
            this.readOnlyToolStripMenuItem.Click += new System.EventHandler(this.readOnlyToolStripMenuItem_Click);
            // 
            // editableToolStripMenuItem
            // 
            this.editableToolStripMenuItem.Name = "editableToolStripMenuItem";
            this.editableToolStripMenuItem.Text = "Editable";
            this.editableToolStripMenuItem.Click += new System.EventHandler(this.editableToolStripMenuItem_Click);
            // 
            // dockPanel1
            // 
            this.dockPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.ActiveContentChanged += new System.EventHandler(this.dockPanel1_ActiveContentChanged);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "KWICFinder4";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
