using System;
using System.Drawing;
using System.Windows.Forms;

namespace Intermec.Application.SmartSystems.EventViewer
{
	public partial class frmProperties : System.Windows.Forms.Form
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
			this.lblDate = new System.Windows.Forms.Label();
			this.txtDate = new System.Windows.Forms.TextBox();
			this.lblType = new System.Windows.Forms.Label();
			this.txtType = new System.Windows.Forms.TextBox();
			this.lblSource = new System.Windows.Forms.Label();
			this.txtSource = new System.Windows.Forms.TextBox();
			this.lblSystem = new System.Windows.Forms.Label();
			this.txtSystem = new System.Windows.Forms.TextBox();
			this.lblDevice = new System.Windows.Forms.Label();
			this.txtDevice = new System.Windows.Forms.TextBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblDate
			// 
			this.lblDate.AutoSize = true;
			this.lblDate.Location = new System.Drawing.Point(12, 18);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(60, 13);
			this.lblDate.TabIndex = 0;
			this.lblDate.Text = "Date:";
			// 
			// txtDate
			// 
			this.txtDate.Location = new System.Drawing.Point(80, 15);
			this.txtDate.Name = "txtDate";
			this.txtDate.ReadOnly = true;
			this.txtDate.Size = new System.Drawing.Size(300, 20);
			this.txtDate.TabIndex = 1;
			// 
			// lblType
			// 
			this.lblType.AutoSize = true;
			this.lblType.Location = new System.Drawing.Point(12, 44);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(60, 13);
			this.lblType.TabIndex = 2;
			this.lblType.Text = "Type:";
			// 
			// txtType
			// 
			this.txtType.Location = new System.Drawing.Point(80, 41);
			this.txtType.Name = "txtType";
			this.txtType.ReadOnly = true;
			this.txtType.Size = new System.Drawing.Size(300, 20);
			this.txtType.TabIndex = 3;
			// 
			// lblSource
			// 
			this.lblSource.AutoSize = true;
			this.lblSource.Location = new System.Drawing.Point(12, 70);
			this.lblSource.Name = "lblSource";
			this.lblSource.Size = new System.Drawing.Size(60, 13);
			this.lblSource.TabIndex = 4;
			this.lblSource.Text = "Source:";
			// 
			// txtSource
			// 
			this.txtSource.Location = new System.Drawing.Point(80, 67);
			this.txtSource.Name = "txtSource";
			this.txtSource.ReadOnly = true;
			this.txtSource.Size = new System.Drawing.Size(300, 20);
			this.txtSource.TabIndex = 5;
			// 
			// lblSystem
			// 
			this.lblSystem.AutoSize = true;
			this.lblSystem.Location = new System.Drawing.Point(12, 96);
			this.lblSystem.Name = "lblSystem";
			this.lblSystem.Size = new System.Drawing.Size(60, 13);
			this.lblSystem.TabIndex = 6;
			this.lblSystem.Text = "System:";
			// 
			// txtSystem
			// 
			this.txtSystem.Location = new System.Drawing.Point(80, 93);
			this.txtSystem.Name = "txtSystem";
			this.txtSystem.ReadOnly = true;
			this.txtSystem.Size = new System.Drawing.Size(300, 20);
			this.txtSystem.TabIndex = 7;
			// 
			// lblDevice
			// 
			this.lblDevice.AutoSize = true;
			this.lblDevice.Location = new System.Drawing.Point(12, 122);
			this.lblDevice.Name = "lblDevice";
			this.lblDevice.Size = new System.Drawing.Size(60, 13);
			this.lblDevice.TabIndex = 8;
			this.lblDevice.Text = "Device:";
			// 
			// txtDevice
			// 
			this.txtDevice.Location = new System.Drawing.Point(80, 119);
			this.txtDevice.Name = "txtDevice";
			this.txtDevice.ReadOnly = true;
			this.txtDevice.Size = new System.Drawing.Size(300, 20);
			this.txtDevice.TabIndex = 9;
			// 
			// lblMessage
			// 
			this.lblMessage.AutoSize = true;
			this.lblMessage.Location = new System.Drawing.Point(12, 148);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(60, 13);
			this.lblMessage.TabIndex = 10;
			this.lblMessage.Text = "Message:";
			// 
			// txtMessage
			// 
			this.txtMessage.Location = new System.Drawing.Point(80, 145);
			this.txtMessage.Multiline = true;
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ReadOnly = true;
			this.txtMessage.Size = new System.Drawing.Size(300, 100);
			this.txtMessage.TabIndex = 11;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(305, 251);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 12;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// frmProperties
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(392, 286);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.txtDate);
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.txtType);
			this.Controls.Add(this.lblSource);
			this.Controls.Add(this.txtSource);
			this.Controls.Add(this.lblSystem);
			this.Controls.Add(this.txtSystem);
			this.Controls.Add(this.lblDevice);
			this.Controls.Add(this.txtDevice);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.txtMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProperties";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Message Properties";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.TextBox txtDate;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.TextBox txtType;
		private System.Windows.Forms.Label lblSource;
		private System.Windows.Forms.TextBox txtSource;
		private System.Windows.Forms.Label lblSystem;
		private System.Windows.Forms.TextBox txtSystem;
		private System.Windows.Forms.Label lblDevice;
		private System.Windows.Forms.TextBox txtDevice;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Button btnClose;
	}
}
