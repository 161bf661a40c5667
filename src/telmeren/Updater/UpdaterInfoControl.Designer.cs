namespace telmeren.Updater
{
    partial class UpdaterInfoControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            lblApplication = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            lblRunningVersion = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            lblPublishedVersion = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            lblLastCheck = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            lblUpdateAvailable = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(12, 12);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(120, 18);
            label1.TabIndex = 0;
            label1.Text = "Application";
            // 
            // lblApplication
            // 
            lblApplication.Location = new System.Drawing.Point(138, 12);
            lblApplication.Name = "lblApplication";
            lblApplication.Size = new System.Drawing.Size(300, 18);
            lblApplication.TabIndex = 1;
            lblApplication.Text = "-";
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(12, 36);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(120, 18);
            label2.TabIndex = 2;
            label2.Text = "Running version";
            // 
            // lblRunningVersion
            // 
            lblRunningVersion.Location = new System.Drawing.Point(138, 36);
            lblRunningVersion.Name = "lblRunningVersion";
            lblRunningVersion.Size = new System.Drawing.Size(300, 18);
            lblRunningVersion.TabIndex = 3;
            lblRunningVersion.Text = "-";
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(12, 60);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(120, 18);
            label3.TabIndex = 4;
            label3.Text = "Published version";
            // 
            // lblPublishedVersion
            // 
            lblPublishedVersion.Location = new System.Drawing.Point(138, 60);
            lblPublishedVersion.Name = "lblPublishedVersion";
            lblPublishedVersion.Size = new System.Drawing.Size(300, 18);
            lblPublishedVersion.TabIndex = 5;
            lblPublishedVersion.Text = "-";
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(12, 84);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(120, 18);
            label4.TabIndex = 6;
            label4.Text = "Last check";
            // 
            // lblLastCheck
            // 
            lblLastCheck.Location = new System.Drawing.Point(138, 84);
            lblLastCheck.Name = "lblLastCheck";
            lblLastCheck.Size = new System.Drawing.Size(300, 18);
            lblLastCheck.TabIndex = 7;
            lblLastCheck.Text = "-";
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(12, 108);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(120, 18);
            label5.TabIndex = 8;
            label5.Text = "Update available";
            // 
            // lblUpdateAvailable
            // 
            lblUpdateAvailable.Location = new System.Drawing.Point(138, 108);
            lblUpdateAvailable.Name = "lblUpdateAvailable";
            lblUpdateAvailable.Size = new System.Drawing.Size(300, 18);
            lblUpdateAvailable.TabIndex = 9;
            lblUpdateAvailable.Text = "-";
            // 
            // UpdaterInfoControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(label1);
            Controls.Add(lblApplication);
            Controls.Add(label2);
            Controls.Add(lblRunningVersion);
            Controls.Add(label3);
            Controls.Add(lblPublishedVersion);
            Controls.Add(label4);
            Controls.Add(lblLastCheck);
            Controls.Add(label5);
            Controls.Add(lblUpdateAvailable);
            Name = "UpdaterInfoControl";
            Size = new System.Drawing.Size(450, 132);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblApplication;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblRunningVersion;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblPublishedVersion;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblLastCheck;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblUpdateAvailable;
    }
}
