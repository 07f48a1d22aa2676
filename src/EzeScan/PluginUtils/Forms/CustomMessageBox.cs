/*
 * Shows a modal dialog with a message and up to four buttons, and reports which button was clicked
 * by its position. Show copies the caption, the text and the first four entries of the buttons
 * array onto hidden buttons and makes those buttons visible. It then resets the selection to -1
 * and blocks in ShowDialog. Each click handler stores its button's index in _selectedIndex and
 * closes the form, and Show returns that index.
 */
using EzeScan.PluginUtils.Common;
using System;
using System.Windows.Forms;

namespace EzeScan.PluginUtils.Forms
{
	public class CustomMessageBox : BaseForm
	{
		private int _selectedIndex;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Button Custom1_Button;
		private System.Windows.Forms.Button Custom2_Button;
		private System.Windows.Forms.Button Custom3_Button;
		private System.Windows.Forms.Button Custom4_Button;
		private System.Windows.Forms.Label MessageText_Label;

		public CustomMessageBox(PluginSettings settings, PluginLogger logger)
			: base(settings, logger)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Show the dialog
		/// </summary>
		/// <param name="text">The messsage box text</param>
		/// <param name="caption">The messsage box caption</param>
		/// <param name="buttons">The messsage box buttons</param>
		/// <returns>The index of the button that was clicked, or -1 for no button</returns>
		public int Show(string text, string caption, string[] buttons)
		{
			// Passes the current foreground window as the owner handle for the dialog.
			return Show(Win32.GetForegroundWindow(), text, caption, buttons);
		}

		public int Show(IntPtr parent_hwnd, string text, string caption, string[] buttons)
		{
			Text = caption;
			MessageText_Label.Text = text;
			// Entries past the fourth are ignored. With three entries, for example, Custom1 to
			// Custom3 are shown and Custom4 stays hidden.
			if (buttons.Length > 0)
			{
				Custom1_Button.Text = buttons[0];
				Custom1_Button.Visible = true;
			}
			if (buttons.Length > 1)
			{
				Custom2_Button.Text = buttons[1];
				Custom2_Button.Visible = true;
			}
			if (buttons.Length > 2)
			{
				Custom3_Button.Text = buttons[2];
				Custom3_Button.Visible = true;
			}
			if (buttons.Length > 3)
			{
				Custom4_Button.Text = buttons[3];
				Custom4_Button.Visible = true;
			}

			// The value stays -1 if the dialog is closed without a button click, such as with the
			// title bar close box.
			_selectedIndex = -1;

			ShowDialog(NativeWindow.FromHandle(parent_hwnd));
			return _selectedIndex;
		}

		private void Custom1_Button_Click(object sender, EventArgs e)
		{
			_selectedIndex = 0;
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void Custom2_Button_Click(object sender, EventArgs e)
		{
			_selectedIndex = 1;
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void Custom3_Button_Click(object sender, EventArgs e)
		{
			_selectedIndex = 2;
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void Custom4_Button_Click(object sender, EventArgs e)
		{
			_selectedIndex = 3;
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.Custom1_Button = new System.Windows.Forms.Button();
			this.Custom2_Button = new System.Windows.Forms.Button();
			this.Custom3_Button = new System.Windows.Forms.Button();
			this.Custom4_Button = new System.Windows.Forms.Button();
			this.MessageText_Label = new System.Windows.Forms.Label();
			this.tableLayoutPanel1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.MessageText_Label, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(438, 82);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel1.Controls.Add(this.Custom1_Button);
			this.flowLayoutPanel1.Controls.Add(this.Custom2_Button);
			this.flowLayoutPanel1.Controls.Add(this.Custom3_Button);
			this.flowLayoutPanel1.Controls.Add(this.Custom4_Button);
			this.flowLayoutPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.flowLayoutPanel1.Location = new System.Drawing.Point(27, 43);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(384, 36);
			this.flowLayoutPanel1.TabIndex = 0;
			this.flowLayoutPanel1.WrapContents = false;
			// 
			// Custom1_Button
			// 
			this.Custom1_Button.AutoSize = true;
			this.Custom1_Button.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Custom1_Button.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Custom1_Button.Location = new System.Drawing.Point(3, 3);
			this.Custom1_Button.MinimumSize = new System.Drawing.Size(90, 30);
			this.Custom1_Button.Name = "Custom1_Button";
			this.Custom1_Button.Size = new System.Drawing.Size(90, 30);
			this.Custom1_Button.TabIndex = 0;
			this.Custom1_Button.Text = "Custom1";
			this.Custom1_Button.UseVisualStyleBackColor = true;
			this.Custom1_Button.Visible = false;
			this.Custom1_Button.Click += new System.EventHandler(this.Custom1_Button_Click);
			// 
			// Custom2_Button
			// 
			this.Custom2_Button.AutoSize = true;
			this.Custom2_Button.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Custom2_Button.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Custom2_Button.Location = new System.Drawing.Point(99, 3);
			this.Custom2_Button.MinimumSize = new System.Drawing.Size(90, 30);
			this.Custom2_Button.Name = "Custom2_Button";
			this.Custom2_Button.Size = new System.Drawing.Size(90, 30);
			this.Custom2_Button.TabIndex = 1;
			this.Custom2_Button.Text = "Custom2";
			this.Custom2_Button.UseVisualStyleBackColor = true;
			this.Custom2_Button.Visible = false;
			this.Custom2_Button.Click += new System.EventHandler(this.Custom2_Button_Click);
			// 
			// Custom3_Button
			// 
			this.Custom3_Button.AutoSize = true;
			this.Custom3_Button.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Custom3_Button.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Custom3_Button.Location = new System.Drawing.Point(195, 3);
			this.Custom3_Button.MinimumSize = new System.Drawing.Size(90, 30);
			this.Custom3_Button.Name = "Custom3_Button";
			this.Custom3_Button.Size = new System.Drawing.Size(90, 30);
			this.Custom3_Button.TabIndex = 2;
			this.Custom3_Button.Text = "Custom3";
			this.Custom3_Button.UseVisualStyleBackColor = true;
			this.Custom3_Button.Visible = false;
			this.Custom3_Button.Click += new System.EventHandler(this.Custom3_Button_Click);
			// 
			// Custom4_Button
			// 
			this.Custom4_Button.AutoSize = true;
			this.Custom4_Button.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Custom4_Button.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Custom4_Button.Location = new System.Drawing.Point(291, 3);
			this.Custom4_Button.MinimumSize = new System.Drawing.Size(90, 30);
			this.Custom4_Button.Name = "Custom4_Button";
			this.Custom4_Button.Size = new System.Drawing.Size(90, 30);
			this.Custom4_Button.TabIndex = 3;
			this.Custom4_Button.Text = "Custom4";
			this.Custom4_Button.UseVisualStyleBackColor = true;
			this.Custom4_Button.Visible = false;
			this.Custom4_Button.Click += new System.EventHandler(this.Custom4_Button_Click);
			// 
			// MessageText_Label
			// 
			this.MessageText_Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.MessageText_Label.AutoSize = true;
			this.MessageText_Label.BackColor = System.Drawing.SystemColors.Control;
			this.MessageText_Label.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MessageText_Label.Location = new System.Drawing.Point(3, 0);
			this.MessageText_Label.MinimumSize = new System.Drawing.Size(0, 40);
			this.MessageText_Label.Name = "MessageText_Label";
			this.MessageText_Label.Size = new System.Drawing.Size(432, 40);
			this.MessageText_Label.TabIndex = 1;
			this.MessageText_Label.Text = "Custom message box text";
			this.MessageText_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CustomMessageBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(438, 82);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(440, 110);
			this.Name = "CustomMessageBox";
			this.Text = "Custom message box caption";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
