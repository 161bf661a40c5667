namespace telmeren.Updater.UpLoadTool
{
    partial class Main
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            textBox1 = new System.Windows.Forms.TextBox();
            btnSelectPackage = new System.Windows.Forms.Button();
            btnUpload = new System.Windows.Forms.Button();
            progressBar1 = new System.Windows.Forms.ProgressBar();
            lblPackage = new System.Windows.Forms.Label();
            cmbPackages = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            chkMandatory = new System.Windows.Forms.CheckBox();
            lblRemoteLocation = new System.Windows.Forms.Label();
            lblManifest = new System.Windows.Forms.Label();
            progressBarAll = new System.Windows.Forms.ProgressBar();
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            chkPackage = new System.Windows.Forms.CheckBox();
            chkSigned = new System.Windows.Forms.CheckBox();
            chkExitOnSucces = new System.Windows.Forms.CheckBox();
            btnNewPackage = new System.Windows.Forms.Button();
            groupBox3 = new System.Windows.Forms.GroupBox();
            rtMessage = new System.Windows.Forms.RichTextBox();
            pSignFile = new System.Windows.Forms.PictureBox();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pSignFile).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // openFileDialog1
            // 
            openFileDialog1.FileName = "Package";
            // 
            // textBox1
            // 
            textBox1.Enabled = false;
            textBox1.Location = new System.Drawing.Point(84, 88);
            textBox1.Margin = new System.Windows.Forms.Padding(4);
            textBox1.Name = "textBox1";
            textBox1.Size = new System.Drawing.Size(494, 22);
            textBox1.TabIndex = 0;
            // 
            // btnSelectPackage
            // 
            btnSelectPackage.Location = new System.Drawing.Point(104, 29);
            btnSelectPackage.Margin = new System.Windows.Forms.Padding(4);
            btnSelectPackage.Name = "btnSelectPackage";
            btnSelectPackage.Size = new System.Drawing.Size(25, 22);
            btnSelectPackage.TabIndex = 1;
            btnSelectPackage.Text = "...";
            btnSelectPackage.UseVisualStyleBackColor = true;
            btnSelectPackage.Click += BtnSelectPackage_Click;
            // 
            // btnUpload
            // 
            btnUpload.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnUpload.Enabled = false;
            btnUpload.Location = new System.Drawing.Point(623, 294);
            btnUpload.Margin = new System.Windows.Forms.Padding(4);
            btnUpload.Name = "btnUpload";
            btnUpload.Size = new System.Drawing.Size(115, 28);
            btnUpload.TabIndex = 2;
            btnUpload.Text = "Upload";
            btnUpload.UseVisualStyleBackColor = true;
            btnUpload.Click += BtnUpload_Click;
            // 
            // progressBar1
            // 
            progressBar1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            progressBar1.Location = new System.Drawing.Point(20, 310);
            progressBar1.Margin = new System.Windows.Forms.Padding(4);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(595, 12);
            progressBar1.TabIndex = 3;
            // 
            // lblPackage
            // 
            lblPackage.Location = new System.Drawing.Point(134, 30);
            lblPackage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblPackage.Name = "lblPackage";
            lblPackage.Size = new System.Drawing.Size(452, 20);
            lblPackage.TabIndex = 4;
            lblPackage.Text = "Package";
            lblPackage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbPackages
            // 
            cmbPackages.FormattingEnabled = true;
            cmbPackages.Location = new System.Drawing.Point(11, 22);
            cmbPackages.Margin = new System.Windows.Forms.Padding(4);
            cmbPackages.Name = "cmbPackages";
            cmbPackages.Size = new System.Drawing.Size(472, 24);
            cmbPackages.TabIndex = 5;
            cmbPackages.SelectedIndexChanged += CmbPackages_SelectedIndexChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(10, 91);
            label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(67, 16);
            label2.TabIndex = 6;
            label2.Text = "Installation";
            // 
            // chkMandatory
            // 
            chkMandatory.AutoSize = true;
            chkMandatory.Location = new System.Drawing.Point(10, 60);
            chkMandatory.Margin = new System.Windows.Forms.Padding(4);
            chkMandatory.Name = "chkMandatory";
            chkMandatory.Size = new System.Drawing.Size(113, 20);
            chkMandatory.TabIndex = 8;
            chkMandatory.Text = "is mandatory";
            chkMandatory.UseVisualStyleBackColor = true;
            chkMandatory.CheckedChanged += ChkMandatory_CheckedChanged;
            // 
            // lblRemoteLocation
            // 
            lblRemoteLocation.Location = new System.Drawing.Point(12, 50);
            lblRemoteLocation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblRemoteLocation.Name = "lblRemoteLocation";
            lblRemoteLocation.Size = new System.Drawing.Size(563, 18);
            lblRemoteLocation.TabIndex = 10;
            lblRemoteLocation.Text = "Remote location";
            // 
            // lblManifest
            // 
            lblManifest.Location = new System.Drawing.Point(21, 26);
            lblManifest.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblManifest.Name = "lblManifest";
            lblManifest.Size = new System.Drawing.Size(492, 37);
            lblManifest.TabIndex = 12;
            lblManifest.Text = "Version";
            // 
            // progressBarAll
            // 
            progressBarAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            progressBarAll.Location = new System.Drawing.Point(20, 296);
            progressBarAll.Margin = new System.Windows.Forms.Padding(4);
            progressBarAll.Name = "progressBarAll";
            progressBarAll.Size = new System.Drawing.Size(595, 12);
            progressBarAll.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            progressBarAll.TabIndex = 13;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(lblManifest);
            groupBox1.Location = new System.Drawing.Point(19, 87);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(596, 74);
            groupBox1.TabIndex = 14;
            groupBox1.TabStop = false;
            groupBox1.Text = "Manifest";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(chkPackage);
            groupBox2.Controls.Add(chkSigned);
            groupBox2.Controls.Add(btnSelectPackage);
            groupBox2.Controls.Add(textBox1);
            groupBox2.Controls.Add(lblPackage);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(chkMandatory);
            groupBox2.Location = new System.Drawing.Point(20, 167);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(595, 120);
            groupBox2.TabIndex = 15;
            groupBox2.TabStop = false;
            groupBox2.Text = "Upload";
            // 
            // chkPackage
            // 
            chkPackage.AutoSize = true;
            chkPackage.Checked = true;
            chkPackage.CheckState = System.Windows.Forms.CheckState.Checked;
            chkPackage.Enabled = false;
            chkPackage.Location = new System.Drawing.Point(13, 31);
            chkPackage.Name = "chkPackage";
            chkPackage.Size = new System.Drawing.Size(80, 20);
            chkPackage.TabIndex = 14;
            chkPackage.Text = "Package";
            chkPackage.UseVisualStyleBackColor = true;
            // 
            // chkSigned
            // 
            chkSigned.AutoSize = true;
            chkSigned.Enabled = false;
            chkSigned.Location = new System.Drawing.Point(137, 60);
            chkSigned.Name = "chkSigned";
            chkSigned.Size = new System.Drawing.Size(124, 20);
            chkSigned.TabIndex = 9;
            chkSigned.Text = "signed by valid";
            chkSigned.UseVisualStyleBackColor = true;
            // 
            // chkExitOnSucces
            // 
            chkExitOnSucces.AutoSize = true;
            chkExitOnSucces.Location = new System.Drawing.Point(623, 118);
            chkExitOnSucces.Name = "chkExitOnSucces";
            chkExitOnSucces.Size = new System.Drawing.Size(113, 20);
            chkExitOnSucces.TabIndex = 16;
            chkExitOnSucces.Text = "Exit on succes";
            chkExitOnSucces.UseVisualStyleBackColor = true;
            // 
            // btnNewPackage
            // 
            btnNewPackage.Location = new System.Drawing.Point(491, 22);
            btnNewPackage.Margin = new System.Windows.Forms.Padding(4);
            btnNewPackage.Name = "btnNewPackage";
            btnNewPackage.Size = new System.Drawing.Size(88, 24);
            btnNewPackage.TabIndex = 14;
            btnNewPackage.Text = "New";
            btnNewPackage.UseVisualStyleBackColor = true;
            btnNewPackage.Click += BtnNewPackage_Click;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(cmbPackages);
            groupBox3.Controls.Add(btnNewPackage);
            groupBox3.Controls.Add(lblRemoteLocation);
            groupBox3.Location = new System.Drawing.Point(19, 12);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(596, 74);
            groupBox3.TabIndex = 19;
            groupBox3.TabStop = false;
            groupBox3.Text = "Package";
            // 
            // rtMessage
            // 
            rtMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            rtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            rtMessage.Font = new System.Drawing.Font("Inconsolata", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            rtMessage.Location = new System.Drawing.Point(20, 329);
            rtMessage.Name = "rtMessage";
            rtMessage.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            rtMessage.Size = new System.Drawing.Size(718, 128);
            rtMessage.TabIndex = 21;
            rtMessage.Text = "";
            rtMessage.TextChanged += RtMessage_TextChanged;
            // 
            // pSignFile
            // 
            pSignFile.Image = Resources.GetBitmapSignFile();
            pSignFile.Location = new System.Drawing.Point(701, 186);
            pSignFile.Name = "pSignFile";
            pSignFile.Size = new System.Drawing.Size(36, 36);
            pSignFile.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pSignFile.TabIndex = 20;
            pSignFile.TabStop = false;
            pSignFile.MouseClick += PSignFile_MouseClick;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Resources.GetBitmapLogo();
            pictureBox1.Location = new System.Drawing.Point(623, 15);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(115, 93);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 11;
            pictureBox1.TabStop = false;
            pictureBox1.MouseClick += pictureBox1_MouseClick;
            // 
            // Main
            // 
            AllowDrop = true;
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(755, 469);
            Controls.Add(rtMessage);
            Controls.Add(pSignFile);
            Controls.Add(groupBox3);
            Controls.Add(chkExitOnSucces);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Controls.Add(progressBarAll);
            Controls.Add(pictureBox1);
            Controls.Add(progressBar1);
            Controls.Add(btnUpload);
            Font = new System.Drawing.Font("Inconsolata", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(4);
            Name = "Main";
            Text = "Upload updates";
            FormClosing += Main_FormClosing;
            Load += Main_Load;
            Shown += Main_Shown;
            DragDrop += MainDragDrop;
            DragEnter += MainDragEnter;
            groupBox1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pSignFile).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion



        private System.Windows.Forms.OpenFileDialog? openFileDialog1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button btnSelectPackage;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblPackage;
        private System.Windows.Forms.ComboBox cmbPackages;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkMandatory;
        private System.Windows.Forms.Label lblRemoteLocation;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblManifest;
        private System.Windows.Forms.ProgressBar progressBarAll;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkSigned;
        private System.Windows.Forms.CheckBox chkExitOnSucces;
        private System.Windows.Forms.Button btnNewPackage;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.PictureBox pSignFile;
        private System.Windows.Forms.CheckBox chkPackage;
        private System.Windows.Forms.RichTextBox rtMessage;
    }
}
