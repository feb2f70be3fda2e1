namespace LocalizationExample
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cutLabel = new System.Windows.Forms.Label();
			this.cutButton = new System.Windows.Forms.Button();
			this.translator = new Fenrobex.CutLog.Localization.Translator(this.components);
			this.SuspendLayout();
			// 
			// cutLabel
			// 
			this.cutLabel.AutoSize = true;
			this.cutLabel.Location = new System.Drawing.Point(12, 15);
			this.cutLabel.Name = "cutLabel";
			this.translator.SetResourceTextID(this.cutLabel, "0003");
			this.translator.SetResourceTranslation(this.cutLabel, true);
			this.cutLabel.TabIndex = 0;
			this.cutLabel.Tag = "(mm)";
			this.cutLabel.Text = "Cut";
			// 
			// cutButton
			// 
			this.cutButton.Location = new System.Drawing.Point(12, 40);
			this.cutButton.Name = "cutButton";
			this.translator.SetResourceTextID(this.cutButton, "0003");
			this.translator.SetResourceTranslation(this.cutButton, true);
			this.cutButton.Size = new System.Drawing.Size(120, 25);
			this.cutButton.TabIndex = 1;
			this.cutButton.Text = "Cut";
			this.cutButton.UseVisualStyleBackColor = true;
			this.cutButton.Click += new System.EventHandler(this.cutButton_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(240, 80);
			this.Controls.Add(this.cutLabel);
			this.Controls.Add(this.cutButton);
			this.Name = "MainForm";
			this.Text = "CutLog";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label cutLabel;
		private System.Windows.Forms.Button cutButton;
		private Fenrobex.CutLog.Localization.Translator translator;
	}
}
