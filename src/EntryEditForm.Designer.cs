using System;

public sealed class EntryEditForm : System.Windows.Forms.Form
{
	internal PackageEntry Entry;

	private System.ComponentModel.IContainer container;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.TextBox textBoxAppName;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.TextBox textBoxUrl;
	private System.Windows.Forms.TextBox textBoxPath;
	private System.Windows.Forms.TextBox textBoxNotes;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.Button buttonOk;
	private System.Windows.Forms.Button buttonCancel;
	public EntryEditForm()
	{
		InitializeComponent();
	}

	public EntryEditForm(PackageEntry entry)
		: this()
	{
		SetConfig(entry);
	}

	internal void SetOkCaption(bool alternateCaption)
	{
		if (alternateCaption)
		{
			buttonOk.Text = StringDecoder.GetString(-1154510692);
		}
		else
		{
			buttonOk.Text = StringDecoder.GetString(-1154510710);
		}
	}

	private void SetConfig(PackageEntry entry)
	{
		Entry = entry;
		textBoxAppName.Text = entry.GetName();
		textBoxUrl.Text = entry.GetUrl();
		textBoxPath.Text = entry.GetPath();
		textBoxNotes.Text = entry.GetNotes();
	}

	private void SaveData()
	{
		Entry.SetName(textBoxAppName.Text);
		Entry.SetUrl(textBoxUrl.Text);
		Entry.SetPath(textBoxPath.Text);
		Entry.SetNotes(textBoxNotes.Text);
	}

	private void ButtonOk_Click(object sender, EventArgs e)
	{
		SaveData();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && container != null)
		{
			container.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		label1 = new System.Windows.Forms.Label();
		textBoxAppName = new System.Windows.Forms.TextBox();
		label2 = new System.Windows.Forms.Label();
		label3 = new System.Windows.Forms.Label();
		textBoxUrl = new System.Windows.Forms.TextBox();
		textBoxPath = new System.Windows.Forms.TextBox();
		textBoxNotes = new System.Windows.Forms.TextBox();
		label4 = new System.Windows.Forms.Label();
		buttonOk = new System.Windows.Forms.Button();
		buttonCancel = new System.Windows.Forms.Button();
		SuspendLayout();
		label1.AutoSize = true;
		label1.Location = new System.Drawing.Point(12, 9);
		label1.Name = StringDecoder.GetString(-1154510713);
		label1.Size = new System.Drawing.Size(81, 13);
		label1.TabIndex = 0;
		label1.Text = StringDecoder.GetString(-1154510668);
		textBoxAppName.Location = new System.Drawing.Point(98, 6);
		textBoxAppName.Name = StringDecoder.GetString(-1154510681);
		textBoxAppName.Size = new System.Drawing.Size(306, 20);
		textBoxAppName.TabIndex = 1;
		label2.AutoSize = true;
		label2.Location = new System.Drawing.Point(12, 61);
		label2.Name = StringDecoder.GetString(-1154510644);
		label2.Size = new System.Drawing.Size(58, 13);
		label2.TabIndex = 2;
		label2.Text = StringDecoder.GetString(-1154510599);
		label3.AutoSize = true;
		label3.Location = new System.Drawing.Point(12, 87);
		label3.Name = StringDecoder.GetString(-1154510614);
		label3.Size = new System.Drawing.Size(69, 13);
		label3.TabIndex = 3;
		label3.Text = StringDecoder.GetString(-1154510617);
		textBoxUrl.Location = new System.Drawing.Point(98, 58);
		textBoxUrl.Name = StringDecoder.GetString(-1154510839);
		textBoxUrl.Size = new System.Drawing.Size(306, 20);
		textBoxUrl.TabIndex = 4;
		textBoxPath.Location = new System.Drawing.Point(98, 84);
		textBoxPath.Name = StringDecoder.GetString(-1154510788);
		textBoxPath.Size = new System.Drawing.Size(306, 20);
		textBoxPath.TabIndex = 5;
		textBoxNotes.Location = new System.Drawing.Point(98, 32);
		textBoxNotes.Name = StringDecoder.GetString(-1154510816);
		textBoxNotes.Size = new System.Drawing.Size(306, 20);
		textBoxNotes.TabIndex = 7;
		label4.AutoSize = true;
		label4.Location = new System.Drawing.Point(12, 35);
		label4.Name = StringDecoder.GetString(-1154510763);
		label4.Size = new System.Drawing.Size(77, 13);
		label4.TabIndex = 6;
		label4.Text = StringDecoder.GetString(-1154510782);
		buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
		buttonOk.Location = new System.Drawing.Point(329, 110);
		buttonOk.Name = StringDecoder.GetString(-1154510731);
		buttonOk.Size = new System.Drawing.Size(75, 23);
		buttonOk.TabIndex = 8;
		buttonOk.Text = StringDecoder.GetString(-1154510710);
		buttonOk.UseVisualStyleBackColor = true;
		buttonOk.Click += new System.EventHandler(ButtonOk_Click);
		buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		buttonCancel.Location = new System.Drawing.Point(248, 110);
		buttonCancel.Name = StringDecoder.GetString(-1154510747);
		buttonCancel.Size = new System.Drawing.Size(75, 23);
		buttonCancel.TabIndex = 9;
		buttonCancel.Text = StringDecoder.GetString(-1154510443);
		buttonCancel.UseVisualStyleBackColor = true;
		AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(417, 138);
		base.Controls.Add(buttonCancel);
		base.Controls.Add(buttonOk);
		base.Controls.Add(textBoxNotes);
		base.Controls.Add(label4);
		base.Controls.Add(textBoxPath);
		base.Controls.Add(textBoxUrl);
		base.Controls.Add(label3);
		base.Controls.Add(label2);
		base.Controls.Add(textBoxAppName);
		base.Controls.Add(label1);
		base.Name = StringDecoder.GetString(-1154510462);
		Text = StringDecoder.GetString(-1154510424);
		ResumeLayout(false);
		PerformLayout();
	}
}
