using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Intermec.Log;

namespace Intermec.Application.SmartSystems.EventViewer
{
	public partial class frmDelete : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.rdoDate = new System.Windows.Forms.RadioButton();
			this.rdoDebug = new System.Windows.Forms.RadioButton();
			this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
			this.lblDelete = new System.Windows.Forms.Label();
			this.rdoSubSystem = new System.Windows.Forms.RadioButton();
			this.cbxSubSystem = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(42, 301);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(85, 23);
			this.btnDelete.TabIndex = 5;
			this.btnDelete.Text = "Delete Now";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(145, 301);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// rdoDate
			// 
			this.rdoDate.AutoSize = true;
			this.rdoDate.Location = new System.Drawing.Point(42, 37);
			this.rdoDate.Name = "rdoDate";
			this.rdoDate.Size = new System.Drawing.Size(202, 17);
			this.rdoDate.TabIndex = 0;
			this.rdoDate.TabStop = true;
			this.rdoDate.Text = "Delete all log messages dated before:";
			this.rdoDate.UseVisualStyleBackColor = true;
			this.rdoDate.CheckedChanged += new System.EventHandler(this.rdoDate_CheckedChanged);
			// 
			// rdoDebug
			// 
			this.rdoDebug.AutoSize = true;
			this.rdoDebug.Enabled = false;
			this.rdoDebug.Location = new System.Drawing.Point(42, 278);
			this.rdoDebug.Name = "rdoDebug";
			this.rdoDebug.Size = new System.Drawing.Size(154, 17);
			this.rdoDebug.TabIndex = 4;
			this.rdoDebug.TabStop = true;
			this.rdoDebug.Text = "Delete all Debug messages";
			this.rdoDebug.UseVisualStyleBackColor = true;
			this.rdoDebug.CheckedChanged += new System.EventHandler(this.rdoDebug_CheckedChanged);
			// 
			// monthCalendar1
			// 
			this.monthCalendar1.BackColor = System.Drawing.SystemColors.Window;
			this.monthCalendar1.Location = new System.Drawing.Point(42, 111);
			this.monthCalendar1.MaxSelectionCount = 1;
			this.monthCalendar1.Name = "monthCalendar1";
			this.monthCalendar1.ScrollChange = 1;
			this.monthCalendar1.TabIndex = 3;
			// 
			// lblDelete
			// 
			this.lblDelete.AutoSize = true;
			this.lblDelete.Location = new System.Drawing.Point(42, 18);
			this.lblDelete.Name = "lblDelete";
			this.lblDelete.Size = new System.Drawing.Size(185, 13);
			this.lblDelete.TabIndex = 5;
			this.lblDelete.Text = "Select a group of messages to delete:";
			// 
			// rdoSubSystem
			// 
			this.rdoSubSystem.AutoSize = true;
			this.rdoSubSystem.Enabled = false;
			this.rdoSubSystem.Location = new System.Drawing.Point(64, 60);
			this.rdoSubSystem.Name = "rdoSubSystem";
			this.rdoSubSystem.Size = new System.Drawing.Size(108, 17);
			this.rdoSubSystem.TabIndex = 1;
			this.rdoSubSystem.TabStop = true;
			this.rdoSubSystem.Text = "and subsystem is:";
			this.rdoSubSystem.UseVisualStyleBackColor = true;
			this.rdoSubSystem.CheckedChanged += new System.EventHandler(this.rdoSubSystem_CheckedChanged);
			// 
			// cbxSubSystem
			// 
			this.cbxSubSystem.Enabled = false;
			this.cbxSubSystem.FormattingEnabled = true;
			this.cbxSubSystem.Location = new System.Drawing.Point(64, 83);
			this.cbxSubSystem.Name = "cbxSubSystem";
			this.cbxSubSystem.Size = new System.Drawing.Size(121, 21);
			this.cbxSubSystem.TabIndex = 2;
			// 
			// frmDelete
			// 
			this.AcceptButton = this.btnDelete;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(278, 336);
			this.Controls.Add(this.cbxSubSystem);
			this.Controls.Add(this.rdoSubSystem);
			this.Controls.Add(this.lblDelete);
			this.Controls.Add(this.monthCalendar1);
			this.Controls.Add(this.rdoDebug);
			this.Controls.Add(this.rdoDate);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnDelete);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDelete";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Delete Log Messages";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton rdoDate;
		private System.Windows.Forms.RadioButton rdoDebug;
		private System.Windows.Forms.MonthCalendar monthCalendar1;
		private System.Windows.Forms.Label lblDelete;
		private System.Windows.Forms.RadioButton rdoSubSystem;
		private System.Windows.Forms.ComboBox cbxSubSystem;
		private ErrorLogReader reader;
		private string afilter;
		private int count;
		private DataTable table;
		private string listErr = "Please select an item from the list";
	}
}
