namespace KWICFinder4
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose( bool disposing )
        {
            Win32ClipBoard.RemoveClipboardFormatListener( this.Handle );

            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFolderItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addFileItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addFolderItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xmlItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadXmlItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveXmlItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveGrepItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearTabGrepItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllGrepItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grepItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grepResultItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kwicItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tagItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveFileListItem = new System.Windows.Forms.ToolStripMenuItem();
            this.finishItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spellItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commentItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncommentItem = new System.Windows.Forms.ToolStripMenuItem();
            this.markItem = new System.Windows.Forms.ToolStripMenuItem();
            this.markAllItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findMatchBraceItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wordToLowerItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wordToUpperItem = new System.Windows.Forms.ToolStripMenuItem();
            this.retLineBreakCodeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.halfWidthtItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uppperLowwerReverseItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addoutput1FileItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDiff1Item = new System.Windows.Forms.ToolStripMenuItem();
            this.divLinesItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeDuplicateLineItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextDiffItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indentItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.runItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orlCompileItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runCurrentFileItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serarchItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayKeywordItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.testKeywordItem = new System.Windows.Forms.ToolStripMenuItem();
            this.translateItem = new System.Windows.Forms.ToolStripMenuItem();
            this.embeddedBliowserItem = new System.Windows.Forms.ToolStripMenuItem();
            this.externalBrowserItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dictionaryItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemJson = new System.Windows.Forms.ToolStripMenuItem();
            this.toolParse = new System.Windows.Forms.ToolStripMenuItem();
            this.openApplicationFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.gitPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.fileFlterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gitHubItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.newToolButton = new System.Windows.Forms.ToolStripButton();
            this.openToolButton = new System.Windows.Forms.ToolStripLabel();
            this.saveToolButton = new System.Windows.Forms.ToolStripButton();
            this.grepToolButton = new System.Windows.Forms.ToolStripButton();
            this.cutToolButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolButton = new System.Windows.Forms.ToolStripButton();
            this.undoToolButton = new System.Windows.Forms.ToolStripButton();
            this.redoToolButton = new System.Windows.Forms.ToolStripButton();
            this.commentToolButton = new System.Windows.Forms.ToolStripButton();
            this.uncommentToolButton = new System.Windows.Forms.ToolStripButton();
            this.indentDecToolButton = new System.Windows.Forms.ToolStripButton();
            this.indentIncToolButton = new System.Windows.Forms.ToolStripButton();
            this.replaceToolButton = new System.Windows.Forms.ToolStripButton();
            this.showError = new System.Windows.Forms.ToolStripButton();
            this.gc = new System.Windows.Forms.ToolStripButton();
            this.themaToolButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.vS2005ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visualStudio2013BlueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visualStudio2013DarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visualStudio2013LightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripCBFont = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripTBFontSize = new System.Windows.Forms.ToolStripTextBox();
            this.pnlGrep = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.stsSentenceCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsWordCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsLineCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.stsCharCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.mainMenu.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileItem,
            this.exportItem,
            this.editItem,
            this.runItem,
            this.serarchItem,
            this.translateItem,
            this.gitPanel,
            this.fileFlterMenuItem,
            this.gitHubItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(1579, 28);
            this.mainMenu.TabIndex = 1;
            this.mainMenu.Text = "mainMenu";
            this.mainMenu.Paint += new System.Windows.Forms.PaintEventHandler(this.mainMenu_Paint);
            // 
            // fileItem
            // 
            this.fileItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFileItem,
            this.openFolderItem,
            this.addFileItem,
            this.addFolderItem,
            this.xmlItem});
            this.fileItem.Name = "fileItem";
            this.fileItem.Size = new System.Drawing.Size(39, 24);
            this.fileItem.Text = "File";
            this.fileItem.DropDownOpening += new System.EventHandler(this.fileItem_DropDownOpening);
            // 
            // openFileItem
            // 
            this.openFileItem.Name = "openFileItem";
            this.openFileItem.Size = new System.Drawing.Size(168, 26);
            this.openFileItem.Text = "Open (&F3)";
            this.openFileItem.Click += new System.EventHandler(this.fileOpenItem_Click);
            // 
            // openFolderItem
            // 
            this.openFolderItem.Name = "openFolderItem";
            this.openFolderItem.Size = new System.Drawing.Size(168, 26);
            this.openFolderItem.Text = "Open Folder";
            this.openFolderItem.Click += new System.EventHandler(this.fileOpenFolderItem_Click);
            // 
            // addFileItem
            // 
            this.addFileItem.Name = "addFileItem";
            this.addFileItem.Size = new System.Drawing.Size(168, 26);
            this.addFileItem.Text = "Append File";
            this.addFileItem.Click += new System.EventHandler(this.fileAddItem_Click);
            // 
            // addFolderItem
            // 
            this.addFolderItem.Name = "addFolderItem";
            this.addFolderItem.Size = new System.Drawing.Size(168, 26);
            this.addFolderItem.Text = "Append Folder";
            this.addFolderItem.Click += new System.EventHandler(this.fileAddFolderItem_Click);
            // 
            // xmlItem
            // 
            this.xmlItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadXmlItem,
            this.saveXmlItem,
            this.toolStripMenuItem1,
            this.saveGrepItem,
            this.clearTabGrepItem,
            this.clearAllGrepItem});
            this.xmlItem.Name = "xmlItem";
            this.xmlItem.Size = new System.Drawing.Size(168, 26);
            this.xmlItem.Text = "Xml";
            // 
            // loadXmlItem
            // 
            this.loadXmlItem.Name = "loadXmlItem";
            this.loadXmlItem.Size = new System.Drawing.Size(182, 26);
            this.loadXmlItem.Text = "Load Grep";
            this.loadXmlItem.Click += new System.EventHandler(this.fileLoadGrepItem_Click);
            // 
            // saveXmlItem
            // 
            this.saveXmlItem.Name = "saveXmlItem";
            this.saveXmlItem.Size = new System.Drawing.Size(182, 26);
            this.saveXmlItem.Text = "Save Grep";
            this.saveXmlItem.Click += new System.EventHandler(this.fileSaveGrepItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(179, 6);
            // 
            // saveGrepItem
            // 
            this.saveGrepItem.Name = "saveGrepItem";
            this.saveGrepItem.Size = new System.Drawing.Size(182, 26);
            this.saveGrepItem.Text = "Save Search";
            this.saveGrepItem.Click += new System.EventHandler(this.saveSearchItem_Click);
            // 
            // clearTabGrepItem
            // 
            this.clearTabGrepItem.Name = "clearTabGrepItem";
            this.clearTabGrepItem.Size = new System.Drawing.Size(182, 26);
            this.clearTabGrepItem.Text = "Clear Tab";
            this.clearTabGrepItem.Click += new System.EventHandler(this.clearTabGrepItem_Click);
            // 
            // clearAllGrepItem
            // 
            this.clearAllGrepItem.Name = "clearAllGrepItem";
            this.clearAllGrepItem.Size = new System.Drawing.Size(182, 26);
            this.clearAllGrepItem.Text = "Clear All";
            this.clearAllGrepItem.Click += new System.EventHandler(this.clearAllGrepItem_Click);
            // 
            // exportItem
            // 
            this.exportItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.grepItem,
            this.grepResultItem,
            this.kwicItem,
            this.tagItem,
            this.toolStripMenuItem2,
            this.saveFileListItem,
            this.finishItem});
            this.exportItem.Name = "exportItem";
            this.exportItem.Size = new System.Drawing.Size(67, 24);
            this.exportItem.Text = "Export";
            // 
            // grepItem
            // 
            this.grepItem.Name = "grepItem";
            this.grepItem.Size = new System.Drawing.Size(275, 26);
            this.grepItem.Text = "Save Grep-List";
            this.grepItem.Click += new System.EventHandler(this.GrepItem_Click);
            // 
            // grepResultItem
            // 
            this.grepResultItem.Name = "grepResultItem";
            this.grepResultItem.Size = new System.Drawing.Size(275, 26);
            this.grepResultItem.Text = "Save Grep-Result";
            this.grepResultItem.Click += new System.EventHandler(this.GrepResultItem_Click);
            // 
            // kwicItem
            // 
            this.kwicItem.Name = "kwicItem";
            this.kwicItem.Size = new System.Drawing.Size(275, 26);
            this.kwicItem.Text = "Save KWIC-List";
            this.kwicItem.Click += new System.EventHandler(this.KwicItem_Click);
            // 
            // tagItem
            // 
            this.tagItem.Name = "tagItem";
            this.tagItem.Size = new System.Drawing.Size(275, 26);
            this.tagItem.Text = "Save Tags";
            this.tagItem.Click += new System.EventHandler(this.TagItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(272, 6);
            // 
            // saveFileListItem
            // 
            this.saveFileListItem.Name = "saveFileListItem";
            this.saveFileListItem.Size = new System.Drawing.Size(275, 26);
            this.saveFileListItem.Text = "Save File-List";
            this.saveFileListItem.Click += new System.EventHandler(this.SaveFileListItem_Click);
            // 
            // finishItem
            // 
            this.finishItem.Name = "finishItem";
            this.finishItem.Size = new System.Drawing.Size(275, 26);
            this.finishItem.Text = "QuitQuitQuit（&Q）";
            this.finishItem.Click += new System.EventHandler(this.fileCloseItem_Click);
            // 
            // editItem
            // 
            this.editItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.spellItem,
            this.cutItem,
            this.copyItem,
            this.pasteItem,
            this.clearItem,
            this.commentItem,
            this.uncommentItem,
            this.markItem,
            this.markAllItem,
            this.findMatchBraceItem,
            this.findItem,
            this.wordToLowerItem,
            this.wordToUpperItem,
            this.retLineBreakCodeItem,
            this.halfWidthtItem,
            this.uppperLowwerReverseItem,
            this.addoutput1FileItem,
            this.addDiff1Item,
            this.divLinesItem,
            this.removeDuplicateLineItem,
            this.contextDiffItem,
            this.goToItem,
            this.indentItem1});
            this.editItem.Name = "editItem";
            this.editItem.Size = new System.Drawing.Size(55, 24);
            this.editItem.Text = "Edit";
            this.editItem.DropDownOpening += new System.EventHandler(this.editItem_DropDownOpening);
            // 
            // spellItem
            // 
            this.spellItem.Name = "spellItem";
            this.spellItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F7 | System.Windows.Forms.Keys.Alt)));
            this.spellItem.ShowShortcutKeys = false;
            this.spellItem.Size = new System.Drawing.Size(323, 26);
            this.spellItem.Text = "スペルチェック(&K)";
            this.spellItem.Click += new System.EventHandler(this.editSpellCheckItem_Click);
            // 
            // cutItem
            // 
            this.cutItem.Name = "cutItem";
            this.cutItem.ShortcutKeyDisplayString = "";
            this.cutItem.ShowShortcutKeys = false;
            this.cutItem.Size = new System.Drawing.Size(323, 26);
            this.cutItem.Text = "Cut";
            this.cutItem.Click += new System.EventHandler(this.editCutItem_Click);
            // 
            // copyItem
            // 
            this.copyItem.Name = "copyItem";
            this.copyItem.ShortcutKeyDisplayString = "";
            this.copyItem.ShowShortcutKeys = false;
            this.copyItem.Size = new System.Drawing.Size(323, 26);
            this.copyItem.Text = "Copy";
            this.copyItem.Click += new System.EventHandler(this.editCopyItem_Click);
            // 
            // pasteItem
            // 
            this.pasteItem.Name = "pasteItem";
            this.pasteItem.ShortcutKeyDisplayString = "";
            this.pasteItem.ShowShortcutKeys = false;
            this.pasteItem.Size = new System.Drawing.Size(323, 26);
            this.pasteItem.Text = "Paste";
            this.pasteItem.Click += new System.EventHandler(this.editPasteItem_Click);
            // 
            // clearItem
            // 
            this.clearItem.Name = "clearItem";
            this.clearItem.ShortcutKeyDisplayString = "Del";
            this.clearItem.ShowShortcutKeys = false;
            this.clearItem.Size = new System.Drawing.Size(323, 26);
            this.clearItem.Text = "Clear";
            this.clearItem.Click += new System.EventHandler(this.editClearItem_Click);
            // 
            // commentItem
            // 
            this.commentItem.Name = "commentItem";
            this.commentItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.K)));
            this.commentItem.ShowShortcutKeys = false;
            this.commentItem.Size = new System.Drawing.Size(323, 26);
            this.commentItem.Text = "コメントにする(&V)";
            this.commentItem.Click += new System.EventHandler(this.editCommentItem_Click);
            // 
            // uncommentItem
            // 
            this.uncommentItem.Name = "uncommentItem";
            this.uncommentItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.U)));
            this.uncommentItem.ShowShortcutKeys = false;
            this.uncommentItem.Size = new System.Drawing.Size(323, 26);
            this.uncommentItem.Text = "アンコメント(&X)";
            this.uncommentItem.Click += new System.EventHandler(this.editUncommentItem_Click);
            // 
            // markItem
            // 
            this.markItem.Name = "markItem";
            this.markItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.markItem.ShowShortcutKeys = false;
            this.markItem.Size = new System.Drawing.Size(323, 26);
            this.markItem.Text = "ブックマークのトグル(&T)";
            this.markItem.Click += new System.EventHandler(this.editMarkItem_Click);
            // 
            // markAllItem
            // 
            this.markAllItem.Name = "markAllItem";
            this.markAllItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F2)));
            this.markAllItem.ShowShortcutKeys = false;
            this.markAllItem.Size = new System.Drawing.Size(323, 26);
            this.markAllItem.Text = "すべてのブックマークの削除(&L)";
            this.markAllItem.Click += new System.EventHandler(this.editClearMarkItem_Click);
            // 
            // findMatchBraceItem
            // 
            this.findMatchBraceItem.Name = "findMatchBraceItem";
            this.findMatchBraceItem.Size = new System.Drawing.Size(323, 26);
            this.findMatchBraceItem.Text = "対応する括弧へ移動";
            this.findMatchBraceItem.Click += new System.EventHandler(this.FindMatchBraceItem_Click);
            // 
            // findItem
            // 
            this.findItem.Name = "findItem";
            this.findItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.findItem.ShowShortcutKeys = false;
            this.findItem.Size = new System.Drawing.Size(323, 26);
            this.findItem.Text = "ワードハイライト(&H)";
            this.findItem.Click += new System.EventHandler(this.editFindItem_Click);
            // 
            // wordToLowerItem
            // 
            this.wordToLowerItem.Name = "wordToLowerItem";
            this.wordToLowerItem.Size = new System.Drawing.Size(323, 26);
            this.wordToLowerItem.Text = "選択範囲を小文字に変換";
            this.wordToLowerItem.Click += new System.EventHandler(this.WordToLowerItem_Click);
            // 
            // wordToUpperItem
            // 
            this.wordToUpperItem.Name = "wordToUpperItem";
            this.wordToUpperItem.Size = new System.Drawing.Size(323, 26);
            this.wordToUpperItem.Text = "選択範囲を大文字に変換";
            this.wordToUpperItem.Click += new System.EventHandler(this.WordToUpperItem_Click);
            // 
            // retLineBreakCodeItem
            // 
            this.retLineBreakCodeItem.Name = "retLineBreakCodeItem";
            this.retLineBreakCodeItem.Size = new System.Drawing.Size(323, 26);
            this.retLineBreakCodeItem.Text = "改行コードを\\nに変換";
            this.retLineBreakCodeItem.Click += new System.EventHandler(this.RetLineBreakCodeItem_Click);
            // 
            // halfWidthtItem
            // 
            this.halfWidthtItem.Name = "halfWidthtItem";
            this.halfWidthtItem.Size = new System.Drawing.Size(323, 26);
            this.halfWidthtItem.Text = "選択範囲を半角に変換";
            this.halfWidthtItem.Click += new System.EventHandler(this.HalfWidthtItem_Click);
            // 
            // uppperLowwerReverseItem
            // 
            this.uppperLowwerReverseItem.Name = "uppperLowwerReverseItem";
            this.uppperLowwerReverseItem.Size = new System.Drawing.Size(323, 26);
            this.uppperLowwerReverseItem.Text = "選択範囲の大小を裏返す";
            this.uppperLowwerReverseItem.Click += new System.EventHandler(this.UppperLowwerReverseItem_Click);
            // 
            // addoutput1FileItem
            // 
            this.addoutput1FileItem.Name = "addoutput1FileItem";
            this.addoutput1FileItem.Size = new System.Drawing.Size(323, 26);
            this.addoutput1FileItem.Text = "選択文字列をfile.outputに追加";
            this.addoutput1FileItem.Click += new System.EventHandler(this.Addoutput1FileItem_Click);
            // 
            // addDiff1Item
            // 
            this.addDiff1Item.Name = "addDiff1Item";
            this.addDiff1Item.Size = new System.Drawing.Size(323, 26);
            this.addDiff1Item.Text = "選択文字列をfile.1, file.2 に追加";
            this.addDiff1Item.Click += new System.EventHandler(this.AddDiff1Item_Click);
            // 
            // divLinesItem
            // 
            this.divLinesItem.Name = "divLinesItem";
            this.divLinesItem.Size = new System.Drawing.Size(323, 26);
            this.divLinesItem.Text = "先頭行から10行ごとに----を挿入";
            this.divLinesItem.Click += new System.EventHandler(this.DivLinesItem_Click);
            // 
            // removeDuplicateLineItem
            // 
            this.removeDuplicateLineItem.Name = "removeDuplicateLineItem";
            this.removeDuplicateLineItem.Size = new System.Drawing.Size(323, 26);
            this.removeDuplicateLineItem.Text = "重複行を抽出(DIFFツール)";
            this.removeDuplicateLineItem.Click += new System.EventHandler(this.RemoveDuplicateLineItem_Click);
            // 
            // contextDiffItem
            // 
            this.contextDiffItem.Name = "contextDiffItem";
            this.contextDiffItem.Size = new System.Drawing.Size(323, 26);
            this.contextDiffItem.Text = "差分ジェネレータ(DIFFツール)";
            this.contextDiffItem.Click += new System.EventHandler(this.CreateContextDiffItem_Click);
            // 
            // goToItem
            // 
            this.goToItem.Name = "goToItem";
            this.goToItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.goToItem.ShowShortcutKeys = false;
            this.goToItem.Size = new System.Drawing.Size(323, 26);
            this.goToItem.Text = "指定行へジャンプ(&G)";
            this.goToItem.Click += new System.EventHandler(this.editGoToItem_Click);
            // 
            // indentItem1
            // 
            this.indentItem1.Name = "indentItem1";
            this.indentItem1.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.indentItem1.ShowShortcutKeys = false;
            this.indentItem1.Size = new System.Drawing.Size(323, 26);
            this.indentItem1.Text = "インデント";
            this.indentItem1.Click += new System.EventHandler(this.IndentItem_Click);
            // 
            // runItem
            // 
            this.runItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.orlCompileItem,
            this.exeItem,
            this.runCurrentFileItem,
            this.stopItem});
            this.runItem.Name = "runItem";
            this.runItem.Size = new System.Drawing.Size(47, 24);
            this.runItem.Text = "Run";
            this.runItem.DropDownOpening += new System.EventHandler(this.runItem_DropDownOpening);
            // 
            // orlCompileItem
            // 
            this.orlCompileItem.Name = "orlCompileItem";
            this.orlCompileItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.orlCompileItem.ShowShortcutKeys = false;
            this.orlCompileItem.Size = new System.Drawing.Size(153, 26);
            this.orlCompileItem.Text = "Orlando(F5)";
            this.orlCompileItem.Click += new System.EventHandler(this.RunCompileItem_Click);
            // 
            // exeItem
            // 
            this.exeItem.Name = "exeItem";
            this.exeItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F9 | System.Windows.Forms.Keys.Shift)));
            this.exeItem.ShowShortcutKeys = false;
            this.exeItem.Size = new System.Drawing.Size(153, 26);
            this.exeItem.Text = "External(S-F9)";
            this.exeItem.Click += new System.EventHandler(this.RunCompileItem_Click);
            // 
            // runCurrentFileItem
            // 
            this.runCurrentFileItem.Name = "runCurrentFileItem";
            this.runCurrentFileItem.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.runCurrentFileItem.ShowShortcutKeys = false;
            this.runCurrentFileItem.Size = new System.Drawing.Size(153, 26);
            this.runCurrentFileItem.Text = "Current File";
            this.runCurrentFileItem.Click += new System.EventHandler(this.RunCurrentFileItem_Click);
            // 
            // stopItem
            // 
            this.stopItem.Name = "stopItem";
            this.stopItem.Size = new System.Drawing.Size(153, 26);
            this.stopItem.Text = "Stop";
            this.stopItem.Click += new System.EventHandler(this.StopItem_Click);
            // 
            // serarchItem
            // 
            this.serarchItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.displayKeywordItem,
            this.toolStripMenuItem3,
            this.testKeywordItem});
            this.serarchItem.Name = "serarchItem";
            this.serarchItem.Size = new System.Drawing.Size(61, 24);
            this.serarchItem.Text = " Check";
            // 
            // displayKeywordItem
            // 
            this.displayKeywordItem.Name = "displayKeywordItem";
            this.displayKeywordItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.T)));
            this.displayKeywordItem.ShowShortcutKeys = false;
            this.displayKeywordItem.Size = new System.Drawing.Size(319, 26);
            this.displayKeywordItem.Text = "表示(&W)";
            this.displayKeywordItem.Click += new System.EventHandler(this.KeywordListItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(316, 6);
            // 
            // testKeywordItem
            // 
            this.testKeywordItem.Name = "testKeywordItem";
            this.testKeywordItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.testKeywordItem.ShowShortcutKeys = false;
            this.testKeywordItem.Size = new System.Drawing.Size(319, 26);
            this.testKeywordItem.Text = "トグル(&Q)";
            this.testKeywordItem.Click += new System.EventHandler(this.TestKeywordItem_Click);
            // 
            // translateItem
            // 
            this.translateItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.embeddedBliowserItem,
            this.externalBrowserItem,
            this.dictionaryItem,
            this.toolStripMenuItemJson,
            this.toolParse,
            this.openApplicationFolder});
            this.translateItem.Name = "translateItem";
            this.translateItem.Size = new System.Drawing.Size(85, 24);
            this.translateItem.Text = "外部連携";
            // 
            // embeddedBliowserItem
            // 
            this.embeddedBliowserItem.Name = "embeddedBliowserItem";
            this.embeddedBliowserItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F12)));
            this.embeddedBliowserItem.ShowShortcutKeys = false;
            this.embeddedBliowserItem.Size = new System.Drawing.Size(242, 26);
            this.embeddedBliowserItem.Text = "組込型ブラウザ(&W)";
            this.embeddedBliowserItem.Click += new System.EventHandler(this.WevToolItem_Click);
            // 
            // externalBrowserItem
            // 
            this.externalBrowserItem.Name = "externalBrowserItem";
            this.externalBrowserItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.externalBrowserItem.ShowShortcutKeys = false;
            this.externalBrowserItem.Size = new System.Drawing.Size(242, 26);
            this.externalBrowserItem.Text = "外部ブラウザ(&L)";
            this.externalBrowserItem.Click += new System.EventHandler(this.WebToolLinkItem_Click);
            // 
            // dictionaryItem
            // 
            this.dictionaryItem.Name = "dictionaryItem";
            this.dictionaryItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.dictionaryItem.ShowShortcutKeys = false;
            this.dictionaryItem.Size = new System.Drawing.Size(242, 26);
            this.dictionaryItem.Text = "辞書(&D)";
            this.dictionaryItem.Click += new System.EventHandler(this.dictionaryItem_Click);
            // 
            // toolStripMenuItemJson
            // 
            this.toolStripMenuItemJson.Name = "toolStripMenuItemJson";
            this.toolStripMenuItemJson.Size = new System.Drawing.Size(242, 26);
            this.toolStripMenuItemJson.Text = "JSON（JSON Viewer）";
            this.toolStripMenuItemJson.Click += new System.EventHandler(this.JsonViewer_Click);
            // 
            // toolParse
            // 
            this.toolParse.Name = "toolParse";
            this.toolParse.Size = new System.Drawing.Size(242, 26);
            this.toolParse.Text = "Parse（Orlando Parser）";
            this.toolParse.Click += new System.EventHandler(this.TestParse_Click);
            // 
            // openApplicationFolder
            // 
            this.openApplicationFolder.Name = "openApplicationFolder";
            this.openApplicationFolder.Size = new System.Drawing.Size(242, 26);
            this.openApplicationFolder.Text = "Application Folder";
            this.openApplicationFolder.Click += new System.EventHandler(this.openApplicationFolder_Click);
            // 
            // gitPanel
            // 
            this.gitPanel.Name = "gitPanel";
            this.gitPanel.Size = new System.Drawing.Size(46, 24);
            this.gitPanel.Text = "Git";
            this.gitPanel.Click += new System.EventHandler(this.gitPanel_Click);
            // 
            // fileFlterMenuItem
            // 
            this.fileFlterMenuItem.Name = "fileFlterMenuItem";
            this.fileFlterMenuItem.Size = new System.Drawing.Size(88, 24);
            this.fileFlterMenuItem.Text = "Filter Setup";
            this.fileFlterMenuItem.Click += new System.EventHandler(this.FileFlterMenuItem_Click);
            // 
            // gitHubItem
            // 
            this.gitHubItem.Name = "gitHubItem";
            this.gitHubItem.Size = new System.Drawing.Size(74, 24);
            this.gitHubItem.Text = "GitHub";
            this.gitHubItem.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolButton,
            this.openToolButton,
            this.saveToolButton,
            this.grepToolButton,
            this.cutToolButton,
            this.copyToolButton,
            this.pasteToolButton,
            this.undoToolButton,
            this.redoToolButton,
            this.commentToolButton,
            this.uncommentToolButton,
            this.indentDecToolButton,
            this.indentIncToolButton,
            this.replaceToolButton,
            this.showError,
            this.gc,
            this.themaToolButton,
            this.toolStripCBFont,
            this.toolStripTBFontSize});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 28);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.mainToolStrip.Size = new System.Drawing.Size(1579, 31);
            this.mainToolStrip.TabIndex = 2;
            this.mainToolStrip.Text = "toolStrip1";
            this.mainToolStrip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainToolStrip_MouseDown);
            this.mainToolStrip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mainToolStrip_MouseMove);
            // 
            // newToolButton
            // 
            this.newToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newToolButton.Image = global::KWICFinder4.Properties.Resources.add16;
            this.newToolButton.ImageTransparentColor = System.Drawing.Color.White;
            this.newToolButton.Name = "newToolButton";
            this.newToolButton.Size = new System.Drawing.Size(28, 28);
            this.newToolButton.Text = "&New";
            this.newToolButton.Click += new System.EventHandler(this.newToolButton_Click);
            // 
            // openToolButton
            // 
            this.openToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.openToolButton.IsLink = true;
            this.openToolButton.Name = "openToolButton";
            this.openToolButton.Size = new System.Drawing.Size(40, 28);
            this.openToolButton.Text = "Open";
            this.openToolButton.Click += new System.EventHandler(this.openToolButton_Click);
            // 
            // saveToolButton
            // 
            this.saveToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolButton.Image = global::KWICFinder4.Properties.Resources.save16;
            this.saveToolButton.Name = "saveToolButton";
            this.saveToolButton.Size = new System.Drawing.Size(28, 28);
            this.saveToolButton.Text = "Save";
            this.saveToolButton.Click += new System.EventHandler(this.saveToolButton_Click);
            // 
            // grepToolButton
            // 
            this.grepToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.grepToolButton.Image = global::KWICFinder4.Properties.Resources.search16;
            this.grepToolButton.ImageTransparentColor = System.Drawing.Color.White;
            this.grepToolButton.Name = "grepToolButton";
            this.grepToolButton.Size = new System.Drawing.Size(28, 28);
            this.grepToolButton.Text = "Search";
            this.grepToolButton.Click += new System.EventHandler(this.grepToolButton_Click);
            // 
            // cutToolButton
            // 
            this.cutToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cutToolButton.Enabled = false;
            this.cutToolButton.Image = global::KWICFinder4.Properties.Resources.cut16;
            this.cutToolButton.Name = "cutToolButton";
            this.cutToolButton.Size = new System.Drawing.Size(28, 28);
            this.cutToolButton.Text = "Cut";
            this.cutToolButton.Click += new System.EventHandler(this.cutToolButton_Click);
            // 
            // copyToolButton
            // 
            this.copyToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.copyToolButton.Enabled = false;
            this.copyToolButton.Image = global::KWICFinder4.Properties.Resources.copy16;
            this.copyToolButton.Name = "copyToolButton";
            this.copyToolButton.Size = new System.Drawing.Size(28, 28);
            this.copyToolButton.Text = "Copy";
            this.copyToolButton.Click += new System.EventHandler(this.copyToolButton_Click);
            // 
            // pasteToolButton
            // 
            this.pasteToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pasteToolButton.Enabled = false;
            this.pasteToolButton.Image = global::KWICFinder4.Properties.Resources.paste16;
            this.pasteToolButton.Name = "pasteToolButton";
            this.pasteToolButton.Size = new System.Drawing.Size(28, 28);
            this.pasteToolButton.Text = "Paste";
            this.pasteToolButton.Click += new System.EventHandler(this.pasteToolButton_Click);
            // 
            // undoToolButton
            // 
            this.undoToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.undoToolButton.Image = global::KWICFinder4.Properties.Resources.undo16;
            this.undoToolButton.Name = "undoToolButton";
            this.undoToolButton.Size = new System.Drawing.Size(28, 28);
            this.undoToolButton.Text = "Undo";
            this.undoToolButton.Visible = false;
            this.undoToolButton.Click += new System.EventHandler(this.editUndoItem_Click);
            // 
            // redoToolButton
            // 
            this.redoToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.redoToolButton.Image = global::KWICFinder4.Properties.Resources.redo16;
            this.redoToolButton.Name = "redoToolButton";
            this.redoToolButton.Size = new System.Drawing.Size(28, 28);
            this.redoToolButton.Text = "Redo";
            this.redoToolButton.Visible = false;
            this.redoToolButton.Click += new System.EventHandler(this.editRedoItem_Click);
            // 
            // commentToolButton
            // 
            this.commentToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.commentToolButton.Image = global::KWICFinder4.Properties.Resources.comment22;
            this.commentToolButton.Name = "commentToolButton";
            this.commentToolButton.Size = new System.Drawing.Size(28, 28);
            this.commentToolButton.Text = "コメントにする(& V)";
            this.commentToolButton.Click += new System.EventHandler(this.editCommentItem_Click);
            // 
            // uncommentToolButton
            // 
            this.uncommentToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.uncommentToolButton.Image = global::KWICFinder4.Properties.Resources.uncomment22;
            this.uncommentToolButton.Name = "uncommentToolButton";
            this.uncommentToolButton.Size = new System.Drawing.Size(28, 28);
            this.uncommentToolButton.Text = "アンコメント(&X)";
            this.uncommentToolButton.Click += new System.EventHandler(this.editUncommentItem_Click);
            // 
            // indentDecToolButton
            // 
            this.indentDecToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.indentDecToolButton.Image = global::KWICFinder4.Properties.Resources.indentDec16;
            this.indentDecToolButton.Name = "indentDecToolButton";
            this.indentDecToolButton.Size = new System.Drawing.Size(28, 28);
            this.indentDecToolButton.Text = "&Indent(Decrease)";
            this.indentDecToolButton.Click += new System.EventHandler(this.indentDecToolButton_Click);
            // 
            // indentIncToolButton
            // 
            this.indentIncToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.indentIncToolButton.Image = global::KWICFinder4.Properties.Resources.indentInc16;
            this.indentIncToolButton.Name = "indentIncToolButton";
            this.indentIncToolButton.Size = new System.Drawing.Size(28, 28);
            this.indentIncToolButton.Text = "indent Increase";
            this.indentIncToolButton.Click += new System.EventHandler(this.indentIncToolButton_Click);
            // 
            // replaceToolButton
            // 
            this.replaceToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.replaceToolButton.Image = global::KWICFinder4.Properties.Resources.replace16;
            this.replaceToolButton.Name = "replaceToolButton";
            this.replaceToolButton.Size = new System.Drawing.Size(28, 28);
            this.replaceToolButton.Text = "&Search and Replace";
            this.replaceToolButton.Click += new System.EventHandler(this.replaceToolButton_Click);
            // 
            // showError
            // 
            this.showError.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.showError.Image = global::KWICFinder4.Properties.Resources.cross;
            this.showError.Name = "showError";
            this.showError.Size = new System.Drawing.Size(28, 28);
            this.showError.Text = "toolStripButton1";
            this.showError.Click += new System.EventHandler(this.showError_Click);
            // 
            // gc
            // 
            this.gc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.gc.Image = ((System.Drawing.Image)(resources.GetObject("gc.Image")));
            this.gc.Name = "gc";
            this.gc.Size = new System.Drawing.Size(28, 28);
            this.gc.Text = "toolStripButton1";
            this.gc.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // themaToolButton
            // 
            this.themaToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.themaToolButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vS2005ToolStripMenuItem,
            this.visualStudio2013BlueToolStripMenuItem,
            this.visualStudio2013DarkToolStripMenuItem,
            this.visualStudio2013LightToolStripMenuItem});
            this.themaToolButton.Image = global::KWICFinder4.Properties.Resources.startpage16;
            this.themaToolButton.ImageTransparentColor = System.Drawing.Color.White;
            this.themaToolButton.Name = "themaToolButton";
            this.themaToolButton.Size = new System.Drawing.Size(90, 28);
            this.themaToolButton.Text = "DockPanel";
            this.themaToolButton.ToolTipText = "DockPanel";
            this.themaToolButton.Visible = false;
            // 
            // vS2005ToolStripMenuItem
            // 
            this.vS2005ToolStripMenuItem.Name = "vS2005ToolStripMenuItem";
            this.vS2005ToolStripMenuItem.Size = new System.Drawing.Size(211, 26);
            this.vS2005ToolStripMenuItem.Text = "VS2005";
            this.vS2005ToolStripMenuItem.Click += new System.EventHandler(this.vS2005ToolStripMenuItem_Click);
            // 
            // visualStudio2013BlueToolStripMenuItem
            // 
            this.visualStudio2013BlueToolStripMenuItem.Name = "visualStudio2013BlueToolStripMenuItem";
            this.visualStudio2013BlueToolStripMenuItem.Size = new System.Drawing.Size(211, 26);
            this.visualStudio2013BlueToolStripMenuItem.Text = "VisualStudio2013Blue";
            this.visualStudio2013BlueToolStripMenuItem.Click += new System.EventHandler(this.visualStudio2013BlueToolStripMenuItem_Click);
            // 
            // visualStudio2013DarkToolStripMenuItem
            // 
            this.visualStudio2013DarkToolStripMenuItem.Name = "visualStudio2013DarkToolStripMenuItem";
            this.visualStudio2013DarkToolStripMenuItem.Size = new System.Drawing.Size(211, 26);
            this.visualStudio2013DarkToolStripMenuItem.Text = "VisualStudio2013Dark";
            this.visualStudio2013DarkToolStripMenuItem.Click += new System.EventHandler(this.visualStudio2013DarkToolStripMenuItem_Click);
            // 
            // visualStudio2013LightToolStripMenuItem
            // 
            this.visualStudio2013LightToolStripMenuItem.Name = "visualStudio2013LightToolStripMenuItem";
            this.visualStudio2013LightToolStripMenuItem.Size = new System.Drawing.Size(211, 26);
            this.visualStudio2013LightToolStripMenuItem.Text = "VisualStudio2013Light";
            this.visualStudio2013LightToolStripMenuItem.Click += new System.EventHandler(this.visualStudio2013LightToolStripMenuItem_Click);
            // 
            // toolStripCBFont
            // 
            this.toolStripCBFont.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.toolStripCBFont.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.toolStripCBFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripCBFont.Name = "toolStripCBFont";
            this.toolStripCBFont.Size = new System.Drawing.Size(250, 31);
            this.toolStripCBFont.ComboBox.SelectedIndexChanged += this.toolStripFont_SelectedIndexChanged;

            // 
            // toolStripTBFontSize
            // 
            this.toolStripTBFontSize.Name = "toolStripTBFontSize";
            this.toolStripTBFontSize.Size = new System.Drawing.Size(45, 31);

            this.toolStripTBFontSize.KeyDown += this.toolStripTBFontSize_KeyDown;
            // 
            // pnlGrep
            // 
            this.pnlGrep.Location = new System.Drawing.Point(0, 0);
            this.pnlGrep.Name = "pnlGrep";
            this.pnlGrep.Padding = new System.Windows.Forms.Padding(6);
            this.pnlGrep.Size = new System.Drawing.Size(300, 500);
            this.pnlGrep.TabIndex = 4;
            // 
            // statusStrip
            // 
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stsSentenceCount,
            this.stsWordCount,
            this.stsLineCount,
            this.stsCharCount});
            this.statusStrip.Location = new System.Drawing.Point(0, 728);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 22, 0);
            this.statusStrip.Size = new System.Drawing.Size(1579, 27);
            this.statusStrip.TabIndex = 3;
            // 
            // stsSentenceCount
            // 
            this.stsSentenceCount.AutoSize = false;
            this.stsSentenceCount.AutoToolTip = true;
            this.stsSentenceCount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.stsSentenceCount.Name = "stsSentenceCount";
            this.stsSentenceCount.Size = new System.Drawing.Size(250, 22);
            this.stsSentenceCount.Text = "Sentence:0";
            this.stsSentenceCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stsWordCount
            // 
            this.stsWordCount.AutoSize = false;
            this.stsWordCount.AutoToolTip = true;
            this.stsWordCount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.stsWordCount.Name = "stsWordCount";
            this.stsWordCount.Size = new System.Drawing.Size(140, 22);
            this.stsWordCount.Text = "Word:0";
            this.stsWordCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stsLineCount
            // 
            this.stsLineCount.AutoSize = false;
            this.stsLineCount.AutoToolTip = true;
            this.stsLineCount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.stsLineCount.Name = "stsLineCount";
            this.stsLineCount.Size = new System.Drawing.Size(140, 22);
            this.stsLineCount.Text = "Line:0";
            this.stsLineCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stsCharCount
            // 
            this.stsCharCount.AutoSize = false;
            this.stsCharCount.AutoToolTip = true;
            this.stsCharCount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.stsCharCount.Name = "stsCharCount";
            this.stsCharCount.Size = new System.Drawing.Size(140, 22);
            this.stsCharCount.Text = "文字:0";
            this.stsCharCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.stsCharCount.Click += new System.EventHandler(this.stsCharCount_Click);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1579, 755);
            this.Controls.Add(this.pnlGrep);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.mainMenu);
            this.IsMdiContainer = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Form1";
            this.ShowInTaskbar = false;
            this.Text = "KWIC";
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

            this.mainToolStrip.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainToolStrip_KeyDown);
            this.mainToolStrip.PreviewKeyDown += Form1_PreviewKeyDown;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.KeyPreview = true;
        }

        #endregion

        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripMenuItem fileItem;
        private System.Windows.Forms.ToolStripMenuItem openFileItem;
        private System.Windows.Forms.ToolStripMenuItem openFolderItem;
        private System.Windows.Forms.ToolStripMenuItem finishItem;
        private System.Windows.Forms.ToolStripMenuItem serarchItem;
        private System.Windows.Forms.ToolStripMenuItem editItem;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripMenuItem runItem;
        private System.Windows.Forms.ToolStripMenuItem orlCompileItem;
        private System.Windows.Forms.ToolStripMenuItem exeItem;
        private System.Windows.Forms.ToolStripMenuItem addFileItem;
        private System.Windows.Forms.ToolStripMenuItem addFolderItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saveGrepItem;
        private System.Windows.Forms.ToolStripMenuItem runCurrentFileItem;
        private System.Windows.Forms.ToolStripMenuItem stopItem;
        private System.Windows.Forms.ToolStripMenuItem clearTabGrepItem;
        private System.Windows.Forms.ToolStripMenuItem clearAllGrepItem;
        private System.Windows.Forms.ToolStripMenuItem cutItem;
        private System.Windows.Forms.ToolStripMenuItem copyItem;
        private System.Windows.Forms.ToolStripMenuItem clearItem;
        private System.Windows.Forms.ToolStripMenuItem pasteItem;
        private System.Windows.Forms.ToolStripMenuItem findMatchBraceItem;
        private System.Windows.Forms.ToolStripMenuItem markItem;
        private System.Windows.Forms.ToolStripMenuItem findItem;
        private System.Windows.Forms.ToolStripMenuItem markAllItem;
        private System.Windows.Forms.ToolStripMenuItem goToItem;
        private System.Windows.Forms.ToolStripMenuItem addoutput1FileItem;
        private System.Windows.Forms.ToolStripMenuItem commentItem;
        private System.Windows.Forms.ToolStripMenuItem uncommentItem;
        private System.Windows.Forms.ToolStripMenuItem indentItem1;
        private System.Windows.Forms.ToolStripButton newToolButton;
        private System.Windows.Forms.ToolStripLabel openToolButton;
        private System.Windows.Forms.ToolStripButton saveToolButton;
        private System.Windows.Forms.ToolStripButton grepToolButton;
        private System.Windows.Forms.ToolStripButton cutToolButton;
        private System.Windows.Forms.ToolStripButton copyToolButton;
        private System.Windows.Forms.ToolStripButton pasteToolButton;
        private System.Windows.Forms.ToolStripButton undoToolButton;
        private System.Windows.Forms.ToolStripButton redoToolButton;
        private System.Windows.Forms.ToolStripButton commentToolButton;
        private System.Windows.Forms.ToolStripButton uncommentToolButton;
        private System.Windows.Forms.ToolStripButton indentDecToolButton;
        private System.Windows.Forms.ToolStripButton indentIncToolButton;
        private System.Windows.Forms.ToolStripButton replaceToolButton;
        private System.Windows.Forms.ToolStripButton showError;
        private System.Windows.Forms.ToolStripButton gc;
        private System.Windows.Forms.ToolStripDropDownButton themaToolButton;
        private System.Windows.Forms.ToolStripMenuItem vS2005ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visualStudio2013DarkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visualStudio2013LightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visualStudio2013BlueToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox toolStripCBFont;
        private System.Windows.Forms.ToolStripTextBox toolStripTBFontSize;
        private System.Windows.Forms.ToolStripMenuItem displayKeywordItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem testKeywordItem;
        private WeifenLuo.WinFormsUI.Docking.DockPanel pnlGrep;
        private System.Windows.Forms.ToolStripMenuItem xmlItem;
        private System.Windows.Forms.ToolStripMenuItem loadXmlItem;
        private System.Windows.Forms.ToolStripMenuItem saveXmlItem;
        private System.Windows.Forms.ToolStripMenuItem spellItem;
        private System.Windows.Forms.ToolStripMenuItem removeDuplicateLineItem;
        private System.Windows.Forms.ToolStripMenuItem translateItem;
        private System.Windows.Forms.ToolStripMenuItem embeddedBliowserItem;
        private System.Windows.Forms.ToolStripMenuItem externalBrowserItem;
        private System.Windows.Forms.ToolStripMenuItem dictionaryItem;
        private System.Windows.Forms.ToolStripMenuItem openApplicationFolder;
        private System.Windows.Forms.ToolStripMenuItem wordToLowerItem;
        private System.Windows.Forms.ToolStripMenuItem wordToUpperItem;
        private System.Windows.Forms.ToolStripMenuItem retLineBreakCodeItem;
        private System.Windows.Forms.ToolStripMenuItem halfWidthtItem;
        private System.Windows.Forms.ToolStripMenuItem uppperLowwerReverseItem;
        private System.Windows.Forms.ToolStripMenuItem divLinesItem;
        private System.Windows.Forms.ToolStripMenuItem addDiff1Item;
        private System.Windows.Forms.ToolStripMenuItem contextDiffItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemJson;
        private System.Windows.Forms.ToolStripMenuItem gitPanel;
        private System.Windows.Forms.ToolStripMenuItem toolParse;
        private System.Windows.Forms.ToolStripMenuItem fileFlterMenuItem;
        private System.Windows.Forms.ToolStripLabel id;
        private System.Windows.Forms.ToolStripMenuItem exportItem;
        private System.Windows.Forms.ToolStripMenuItem grepItem;
        private System.Windows.Forms.ToolStripMenuItem grepResultItem;
        private System.Windows.Forms.ToolStripMenuItem gitHubItem;
        private System.Windows.Forms.ToolStripMenuItem kwicItem;
        private System.Windows.Forms.ToolStripMenuItem tagItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem saveFileListItem;
        private System.Windows.Forms.ToolStripStatusLabel stsSentenceCount;
        private System.Windows.Forms.ToolStripStatusLabel stsCharCount;
        private System.Windows.Forms.ToolStripStatusLabel stsWordCount;
        private System.Windows.Forms.ToolStripStatusLabel stsLineCount;
    }
}
