/*
 * Small fixed-size window describing one user. setParam shows the ID and its remainder modulo 12
 * on the top button, the Since text, and the color and voice settings of one chosen UserData
 * entry, then lists every non-null name among the first eight.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PSO2yomi
{
	public class idinfo : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox NameBox;
		private System.Windows.Forms.Button ID_button;
		private System.Windows.Forms.Label VoiceLabel;
        private System.Windows.Forms.Label SinceLabel;
        int index;

		public idinfo()
		{
			this.InitializeComponent();
		}
        /// <summary>
        /// idx is only stored in index, while idx2 picks the entry whose color and voice settings
        /// are shown. For ID 25 the button reads "ID:25(1)". Names are appended to any already in
        /// the list.
        /// </summary>
        public void setParam(user2 param, int idx, int idx2)
        {
            this.index = idx;
            this.ID_button.Text = "ID:" + param.ID.ToString() + "(" + (param.ID % 12).ToString() + ")";
            this.SinceLabel.Text = param.Since;
            this.ID_button.BackColor = ColorTranslator.FromHtml(param.UserData[idx2].Color);
            this.VoiceLabel.Text = "VSET[" + (param.UserData[idx2].Voice_Enable ? "ON" : "OFF") + "]=" + param.UserData[idx2].Type.ToString() + "/" + param.UserData[idx2].Speed.ToString() + "/" + param.UserData[idx2].Tone.ToString();
            for (int i = 0; i < 8; i++)
            {
                if (param.UserData[i].Name != null)
                {
                    this.NameBox.Items.Add(param.UserData[i].Name);
                }
            }
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            NameBox = new ListBox();
            ID_button = new Button();
            VoiceLabel = new Label();
            SinceLabel = new Label();
            SuspendLayout();
            // 
            // NameBox
            // 
            NameBox.BorderStyle = BorderStyle.FixedSingle;
            NameBox.Dock = DockStyle.Bottom;
            NameBox.FormattingEnabled = true;
            NameBox.ItemHeight = 12;
            NameBox.Location = new Point(0, 50);
            NameBox.Margin = new Padding(0);
            NameBox.Name = "NameBox";
            NameBox.Size = new Size(140, 98);
            NameBox.TabIndex = 0;
            // 
            // ID_button
            // 
            ID_button.Dock = DockStyle.Top;
            ID_button.FlatStyle = FlatStyle.Popup;
            ID_button.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            ID_button.Location = new Point(0, 0);
            ID_button.Name = "ID_button";
            ID_button.Size = new Size(140, 18);
            ID_button.TabIndex = 1;
            ID_button.Text = "ID:";
            ID_button.UseVisualStyleBackColor = true;
            // 
            // VoiceLabel
            // 
            VoiceLabel.AutoSize = true;
            VoiceLabel.FlatStyle = FlatStyle.Flat;
            VoiceLabel.Location = new Point(1, 37);
            VoiceLabel.Name = "VoiceLabel";
            VoiceLabel.Size = new Size(29, 12);
            VoiceLabel.TabIndex = 3;
            VoiceLabel.Text = "Vset";
            // 
            // SinceLabel
            // 
            SinceLabel.Anchor = AnchorStyles.Top;
            SinceLabel.AutoSize = true;
            SinceLabel.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            SinceLabel.Location = new Point(3, 23);
            SinceLabel.Name = "SinceLabel";
            SinceLabel.Size = new Size(0, 12);
            SinceLabel.TabIndex = 4;
            SinceLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // idinfo
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(140, 148);
            Controls.Add(SinceLabel);
            Controls.Add(VoiceLabel);
            Controls.Add(ID_button);
            Controls.Add(NameBox);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "idinfo";
            ShowIcon = false;
            StartPosition = FormStartPosition.Manual;
            Text = "ID info";
            ResumeLayout(false);
            PerformLayout();
		}
	}
}
