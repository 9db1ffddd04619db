namespace KWICFinder4 {
    partial class FindReplaceDialog {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindReplaceDialog));
            this.wholeWordCheckBox = new System.Windows.Forms.CheckBox();
            this.ignoreCaseCheckBox = new System.Windows.Forms.CheckBox();
            this.nextButton = new System.Windows.Forms.Button();
            this.findComboBox = new System.Windows.Forms.ComboBox();
            this.replaceComboBox = new System.Windows.Forms.ComboBox();
            this.replaceOneButton = new System.Windows.Forms.Button();
            this.replaceAllButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.regexCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // wholeWordCheckBox
            // 
            resources.ApplyResources(this.wholeWordCheckBox, "wholeWordCheckBox");
            this.wholeWordCheckBox.Name = "wholeWordCheckBox";
            this.wholeWordCheckBox.UseVisualStyleBackColor = true;
            // 
            // ignoreCaseCheckBox
            // 
            resources.ApplyResources(this.ignoreCaseCheckBox, "ignoreCaseCheckBox");
            this.ignoreCaseCheckBox.Name = "ignoreCaseCheckBox";
            this.ignoreCaseCheckBox.UseVisualStyleBackColor = true;
            // 
            // nextButton
            // 
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.Name = "nextButton";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // findComboBox
            // 
            this.findComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.findComboBox, "findComboBox");
            this.findComboBox.Name = "findComboBox";
            // 
            // replaceComboBox
            // 
            this.replaceComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.replaceComboBox, "replaceComboBox");
            this.replaceComboBox.Name = "replaceComboBox";
            // 
            // replaceOneButton
            // 
            resources.ApplyResources(this.replaceOneButton, "replaceOneButton");
            this.replaceOneButton.Name = "replaceOneButton";
            this.replaceOneButton.UseVisualStyleBackColor = true;
            this.replaceOneButton.Click += new System.EventHandler(this.replaceOneButton_Click);
            // 
            // replaceAllButton
            // 
            resources.ApplyResources(this.replaceAllButton, "replaceAllButton");
            this.replaceAllButton.Name = "replaceAllButton";
            this.replaceAllButton.UseVisualStyleBackColor = true;
            this.replaceAllButton.Click += new System.EventHandler(this.replaceAllButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // regexCheckBox
            // 
            resources.ApplyResources(this.regexCheckBox, "regexCheckBox");
            this.regexCheckBox.Name = "regexCheckBox";
            this.regexCheckBox.UseVisualStyleBackColor = true;
            // 
            // FindReplaceDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.regexCheckBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.replaceAllButton);
            this.Controls.Add(this.replaceOneButton);
            this.Controls.Add(this.replaceComboBox);
            this.Controls.Add(this.wholeWordCheckBox);
            this.Controls.Add(this.ignoreCaseCheckBox);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.findComboBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindReplaceDialog";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FindReplaceDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox wholeWordCheckBox;
        private System.Windows.Forms.CheckBox ignoreCaseCheckBox;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.ComboBox findComboBox;
        private System.Windows.Forms.ComboBox replaceComboBox;
        private System.Windows.Forms.Button replaceOneButton;
        private System.Windows.Forms.Button replaceAllButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox regexCheckBox;
    }
}
