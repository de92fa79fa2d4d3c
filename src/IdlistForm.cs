/*
 * Shows a read-only table with one row per user from a userclass. setData copies each user's
 * Since, ID, Counter and first eight names into the eleven text columns that InitializeComponent
 * builds. The grid fills the form below an empty 20-pixel panel docked at the top. Users cannot
 * add, delete or resize its rows or columns.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace PSO2yomi
{
	public class IdlistForm : System.Windows.Forms.Form
	{
		private IContainer components;
		private Panel panel1;
        private DataGridView dataGridView1;
        private BindingSource bindingSource1;
        private DataGridViewTextBoxColumn Since;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewTextBoxColumn Counter;
        private DataGridViewTextBoxColumn Name1;
        private DataGridViewTextBoxColumn Name2;
        private DataGridViewTextBoxColumn Name3;
        private DataGridViewTextBoxColumn Name4;
        private DataGridViewTextBoxColumn Name5;
        private DataGridViewTextBoxColumn Name6;
        private DataGridViewTextBoxColumn Name7;
        private DataGridViewTextBoxColumn Name8;

		public IdlistForm()
		{
			this.InitializeComponent();
		}
        /// <summary>
        /// Cells are filled by position, so indexes 0 to 10 must follow the column order given to
        /// AddRange. Each user needs at least eight UserData entries, or the indexing throws.
        /// Rows[i] is the row just added only when the grid is empty before the call.
        /// </summary>
        public void setData(userclass udata)
        {
            int i = 0;
            foreach (user2 item in udata.users)
            {
                this.dataGridView1.Rows.Add();
                this.dataGridView1.Rows[i].Cells[0].Value = item.Since;
                this.dataGridView1.Rows[i].Cells[1].Value = item.ID;
                this.dataGridView1.Rows[i].Cells[2].Value = item.Counter;
                this.dataGridView1.Rows[i].Cells[3].Value = item.UserData[0].Name;
                this.dataGridView1.Rows[i].Cells[4].Value = item.UserData[1].Name;
                this.dataGridView1.Rows[i].Cells[5].Value = item.UserData[2].Name;
                this.dataGridView1.Rows[i].Cells[6].Value = item.UserData[3].Name;
                this.dataGridView1.Rows[i].Cells[7].Value = item.UserData[4].Name;
                this.dataGridView1.Rows[i].Cells[8].Value = item.UserData[5].Name;
                this.dataGridView1.Rows[i].Cells[9].Value = item.UserData[6].Name;
                this.dataGridView1.Rows[i].Cells[10].Value = item.UserData[7].Name;
                i++;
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
            components = new System.ComponentModel.Container();
            panel1 = new System.Windows.Forms.Panel();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            Since = new DataGridViewTextBoxColumn();
            Id = new DataGridViewTextBoxColumn();
            Counter = new DataGridViewTextBoxColumn();
            Name1 = new DataGridViewTextBoxColumn();
            Name2 = new DataGridViewTextBoxColumn();
            Name3 = new DataGridViewTextBoxColumn();
            Name4 = new DataGridViewTextBoxColumn();
            Name5 = new DataGridViewTextBoxColumn();
            Name6 = new DataGridViewTextBoxColumn();
            Name7 = new DataGridViewTextBoxColumn();
            Name8 = new DataGridViewTextBoxColumn();
            bindingSource1 = new System.Windows.Forms.BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)(dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(322, 20);
            this.panel1.TabIndex = 0;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeColumns = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            Since,
            Id,
            Counter,
            Name1,
            Name2,
            Name3,
            Name4,
            Name5,
            Name6,
            Name7,
            Name8});
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Location = new Point(0, 20);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            dataGridView1.RowTemplate.Height = 21;
            dataGridView1.Size = new Size(322, 113);
            dataGridView1.TabIndex = 1;
            // 
            // Since
            // 
            Since.HeaderText = "Since";
            Since.Name = "Since";
            Since.ReadOnly = true;
            Since.Width = 58;
            // 
            // Id
            // 
            Id.FillWeight = 10F;
            Id.HeaderText = "ID";
            Id.Name = "Id";
            Id.ReadOnly = true;
            Id.Width = 41;
            // 
            // Counter
            // 
            Counter.FillWeight = 10F;
            Counter.HeaderText = "Cnt";
            Counter.Name = "Counter";
            Counter.ReadOnly = true;
            Counter.Width = 48;
            // 
            // Name1
            // 
            Name1.HeaderText = "Name1";
            Name1.Name = "Name1";
            Name1.ReadOnly = true;
            Name1.Width = 65;
            // 
            // Name2
            // 
            Name2.HeaderText = "Name2";
            Name2.Name = "Name2";
            Name2.ReadOnly = true;
            Name2.Width = 65;
            // 
            // Name3
            // 
            Name3.HeaderText = "Name3";
            Name3.Name = "Name3";
            Name3.ReadOnly = true;
            Name3.Width = 65;
            // 
            // Name4
            // 
            Name4.HeaderText = "Name4";
            Name4.Name = "Name4";
            Name4.ReadOnly = true;
            Name4.Width = 65;
            // 
            // Name5
            // 
            Name5.HeaderText = "Name5";
            Name5.Name = "Name5";
            Name5.ReadOnly = true;
            Name5.Width = 65;
            // 
            // Name6
            // 
            Name6.HeaderText = "Name6";
            Name6.Name = "Name6";
            Name6.ReadOnly = true;
            Name6.Width = 65;
            // 
            // Name7
            // 
            Name7.HeaderText = "Name7";
            Name7.Name = "Name7";
            Name7.ReadOnly = true;
            Name7.Width = 65;
            // 
            // Name8
            // 
            Name8.HeaderText = "Name8";
            Name8.Name = "Name8";
            Name8.ReadOnly = true;
            Name8.Width = 65;
            // 
            // IdlistForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(322, 133);
            Controls.Add(dataGridView1);
            Controls.Add(panel1);
            Name = "IdlistForm";
            StartPosition = FormStartPosition.Manual;
            Text = "IDListView";
            ((System.ComponentModel.ISupportInitialize)(dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSource1)).EndInit();
            ResumeLayout(false);
		}
	}
}
