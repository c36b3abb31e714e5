/*
 * Shows the current game settings in a small window and writes them back when OK is pressed. The
 * constructor copies the values from the shared Properties into the controls. On OK, the handler
 * copies them back and rewrites the settings file with the same keys and format that the main form
 * reads at startup. Both OK and Cancel close the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Labb4.Pooman.Game;
using tools;

namespace Labb4.Main {
	public class SettingsForm : Form {
		private Properties m_Settings = Properties.Instance;

		public SettingsForm() {
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			// The controls are filled from the current values, so reopening the form shows what is
			// in effect now.
			CheckDebug.Checked = m_Settings.Debug;
			CheckOpenCards.Checked = m_Settings.OpenCards;
			CheckMute.Checked = m_Settings.MuteAudio;
			CheckTooltip.Checked = m_Settings.ToolTip;
			DisplayTimeTextBox.Text = m_Settings.DisplayTimeForWonCards.ToString();
		}

		/// <summary>
		/// Wired to both OK and Cancel. Only OK applies and saves, and either one closes the form.
		/// </summary>
		protected void Buttons( object sender, EventArgs e ) {
			if( sender == FormOK ) {
				m_Settings.Debug = CheckDebug.Checked;
				m_Settings.OpenCards = CheckOpenCards.Checked;
				m_Settings.MuteAudio = CheckMute.Checked;
				m_Settings.ToolTip = CheckTooltip.Checked;
				// An empty or non-numeric display time keeps the previous value, because the parse
				// exception is caught and ignored.
				if( !DisplayTimeTextBox.Text.Equals("") ) {
					try {
						m_Settings.DisplayTimeForWonCards = int.Parse( DisplayTimeTextBox.Text );
					} catch {}
				}

				// Each line is a key and a value separated by a space. Booleans are written in
				// lower case, for example "debug true".
				List<string> list = new List<string>();
				list.Add( "debug " + m_Settings.Debug.ToString().ToLower() );
				list.Add( "open_cards " + m_Settings.OpenCards.ToString().ToLower() );
				list.Add( "mute_audio " + m_Settings.MuteAudio.ToString().ToLower() );
				list.Add( "help_bubbles " + m_Settings.ToolTip.ToString().ToLower() );
				list.Add( "display_time " + m_Settings.DisplayTimeForWonCards.ToString() );
				ListFileTool listFileTool = new ListFileTool();
				listFileTool.SaveListToFile( m_Settings.StartPath + @"resources\configfiles\settings.txt",
				                         list, true );
			}
			this.Close();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox CheckTooltip;
		private System.Windows.Forms.TextBox DisplayTimeTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox CheckMute;
		private System.Windows.Forms.Button FormCancel;
		private System.Windows.Forms.Button FormOK;
		private System.Windows.Forms.CheckBox CheckOpenCards;
		private System.Windows.Forms.CheckBox CheckDebug;
		
		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		private void InitializeComponent() {
			this.CheckDebug = new System.Windows.Forms.CheckBox();
			this.CheckOpenCards = new System.Windows.Forms.CheckBox();
			this.FormOK = new System.Windows.Forms.Button();
			this.FormCancel = new System.Windows.Forms.Button();
			this.CheckMute = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.DisplayTimeTextBox = new System.Windows.Forms.TextBox();
			this.CheckTooltip = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// CheckDebug
			// 
			this.CheckDebug.Location = new System.Drawing.Point(12, 12);
			this.CheckDebug.Name = "CheckDebug";
			this.CheckDebug.Size = new System.Drawing.Size(267, 34);
			this.CheckDebug.TabIndex = 0;
			this.CheckDebug.Text = "Display debug information";
			this.CheckDebug.UseVisualStyleBackColor = true;
			// 
			// CheckOpenCards
			// 
			this.CheckOpenCards.Location = new System.Drawing.Point(12, 53);
			this.CheckOpenCards.Name = "CheckOpenCards";
			this.CheckOpenCards.Size = new System.Drawing.Size(316, 34);
			this.CheckOpenCards.TabIndex = 1;
			this.CheckOpenCards.Text = "AI play with open cards (next game)";
			this.CheckOpenCards.UseVisualStyleBackColor = true;
			// 
			// FormOK
			// 
			this.FormOK.Location = new System.Drawing.Point(146, 210);
			this.FormOK.Name = "FormOK";
			this.FormOK.Size = new System.Drawing.Size(75, 37);
			this.FormOK.TabIndex = 2;
			this.FormOK.Text = "OK";
			this.FormOK.UseVisualStyleBackColor = true;
			this.FormOK.Click += new System.EventHandler(this.Buttons);
			// 
			// FormCancel
			// 
			this.FormCancel.Location = new System.Drawing.Point(226, 210);
			this.FormCancel.Name = "FormCancel";
			this.FormCancel.Size = new System.Drawing.Size(75, 37);
			this.FormCancel.TabIndex = 3;
			this.FormCancel.Text = "Cancel";
			this.FormCancel.UseVisualStyleBackColor = true;
			this.FormCancel.Click += new System.EventHandler(this.Buttons);
			// 
			// CheckMute
			// 
			this.CheckMute.Location = new System.Drawing.Point(12, 94);
			this.CheckMute.Name = "CheckMute";
			this.CheckMute.Size = new System.Drawing.Size(267, 34);
			this.CheckMute.TabIndex = 4;
			this.CheckMute.Text = "Mute audio";
			this.CheckMute.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 174);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(220, 34);
			this.label1.TabIndex = 5;
			this.label1.Text = "Display time for won cards (ms)";
			// 
			// DisplayTimeTextBox
			// 
			this.DisplayTimeTextBox.Location = new System.Drawing.Point(238, 171);
			this.DisplayTimeTextBox.Name = "DisplayTimeTextBox";
			this.DisplayTimeTextBox.Size = new System.Drawing.Size(62, 26);
			this.DisplayTimeTextBox.TabIndex = 6;
			// 
			// CheckTooltip
			// 
			this.CheckTooltip.Location = new System.Drawing.Point(12, 134);
			this.CheckTooltip.Name = "CheckTooltip";
			this.CheckTooltip.Size = new System.Drawing.Size(267, 29);
			this.CheckTooltip.TabIndex = 7;
			this.CheckTooltip.Text = "Display interactive help bubbles";
			this.CheckTooltip.UseVisualStyleBackColor = true;
			// 
			// SettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(340, 260);
			this.Controls.Add(this.CheckTooltip);
			this.Controls.Add(this.DisplayTimeTextBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.CheckMute);
			this.Controls.Add(this.FormCancel);
			this.Controls.Add(this.FormOK);
			this.Controls.Add(this.CheckOpenCards);
			this.Controls.Add(this.CheckDebug);
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.MaximumSize = new System.Drawing.Size(350, 293);
			this.MinimumSize = new System.Drawing.Size(324, 293);
			this.Name = "SettingsForm";
			this.Text = "Pooman Settings";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
