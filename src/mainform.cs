/*
 * Polls the newest ChatLog file on a timer, shows each message the repeat filter accepts and
 * records its sender's ID for the ID windows. Settings and SC texts are loaded in the constructor
 * and written back when the form closes. The log folder is searched again whenever the reader
 * reports its file missing.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PSO2yomi
{
	/// <summary>
	/// メインウインドウ: チャットログの新しいメッセージを一度ずつ表示する
	/// </summary>
	public class mainform : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private TabControl tabControl1;
		private TabPage logPage;
		private TabPage scPage;
		private ListBox messageList;
		private Button idListButton;
		private Button pageDownButton;
		private Button pageUpButton;
		private TextBox[] scBox;
		private Timer timer1;

		appdata ad;			//設定
		FileCheck2 fc;		//ログの監視
		mesbuffer mb;		//繰り返しのフィルタ
		ExtraSC sc;			//ショートカット文書
		userclass uc = new userclass();	//見たID
		string dir;			//設定ファイルのDir
		string logDir;		//ログのDir

		[STAThread]
		static void Main()
		{
			Application.Run(new mainform(AppDomain.CurrentDomain.BaseDirectory, Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)));
		}

		/// <param name="dir">設定ファイルを置くDir</param>
		/// <param name="docs">ユーザーのドキュメントのDir</param>
		public mainform(string dir, string docs)
		{
			// Must come first: it creates timer1 and scBox, which the rest of the constructor
			// uses.
			this.InitializeComponent();
			this.dir = dir;
			ad = LoadSettings(Path.Combine(dir, "appdata.xml"));
			Location = new Point(ad.WindPosX, ad.WindPosY);
			Size = new Size(ad.WindWidth, ad.WindHeight);
			WindowState = ad.WindMode == 1 ? FormWindowState.Maximized : ad.WindMode == 2 ? FormWindowState.Minimized : FormWindowState.Normal;

			// Plain concatenation, so any separators must come from BaseDir2 and LogDir2
			// themselves.
			logDir = docs + ad.BaseDir2 + ad.LogDir2;
			// The path is null when no log exists yet; timer1_Tick searches again whenever
			// fc.Check returns true.
			fc = new FileCheck2(NewestLog(), 1, 1);
			mb = new mesbuffer();
			mb.Max = ad.MesBuffer;
			timer1.Interval = ad.interval;
			timer1.Enabled = true;

			sc = new ExtraSC();
			for (int i = 0; i < scBox.Length; i++)
			{
				sc.AddTBox(i, scBox[i]);
			}
			sc.Load(Path.Combine(dir, "ExtraSC.txt"));
			sc.ChangePage(0);
		}

		/// <summary>
		/// 設定を読み込む(ファイルが無ければ既定値)
		/// </summary>
		internal static appdata LoadSettings(string fName)
		{
			// No file gives the defaults declared in appdata.
			if (File.Exists(fName) == false)
			{
				return new appdata();
			}
			using (FileStream fs = new FileStream(fName, FileMode.Open))
			{
				return (appdata)new XmlSerializer(typeof(appdata)).Deserialize(fs);
			}
		}

		internal static void SaveSettings(appdata data, string fName)
		{
			using (FileStream fs = new FileStream(fName, FileMode.Create))
			{
				new XmlSerializer(typeof(appdata)).Serialize(fs, data);
			}
		}

		/// <summary>
		/// ログのDirで一番新しいChatLog*.txt(無ければnull)
		/// </summary>
		string NewestLog()
		{
			if (Directory.Exists(logDir) == false)
			{
				return null;
			}
			// Sorted ascending by write time, so LastOrDefault gives the newest file, or null when
			// nothing matches.
			return new DirectoryInfo(logDir).GetFiles("ChatLog*.txt").OrderBy(f => f.LastWriteTime).Select(f => f.FullName).LastOrDefault();
		}

		internal void timer1_Tick(object sender, EventArgs e)
		{
			// ファイルが無ければ一番新しいログを探して最初から読む
			if (fc.Check())
			{
				string log = NewestLog();
				if (log != null)
				{
					fc.reset(log, 1, 1);
				}
			}
			string s;
			while ((s = fc.GetText()) != "")
			{
				// False for a message the filter still holds. With Max 3, after a, b and c another
				// a is neither shown nor recorded.
				if (mb.Stack(s))
				{
					messageList.Items.Add(s);
					uc.record(s);
					messageList.TopIndex = messageList.Items.Count - 1;
				}
			}
		}

		private void idListButton_Click(object sender, EventArgs e)
		{
			IdlistForm list = new IdlistForm();
			list.setData(uc);
			list.Show();
		}

		private void messageList_DoubleClick(object sender, EventArgs e)
		{
			if (messageList.SelectedItem == null)
			{
				return;
			}
			int slot;
			// slot is 0 when the name has no UserData entry; idx is -1 for a line without a
			// numeric ID.
			int idx = uc.find((string)messageList.SelectedItem, out slot);
			if (idx < 0)
			{
				return;
			}
			idinfo info = new idinfo();
			info.setParam(uc.users[idx], idx, slot);
			info.Show();
		}

		/// <summary>
		/// Array.IndexOf gives the box number 0 to 9, the same index passed to AddTBox.
		/// </summary>
		private void scBox_TextChanged(object sender, EventArgs e)
		{
			// 改行はExtraSCの形(\r\n)にする(Monoのテキストボックスは\nを返す)
			sc.SetSC(string.Join("\r\n", ((TextBox)sender).Lines), Array.IndexOf(scBox, sender));
		}

		private void pageDownButton_Click(object sender, EventArgs e)
		{
			sc.PageDown();
		}

		private void pageUpButton_Click(object sender, EventArgs e)
		{
			sc.PageUp();
		}

		private void mainform_FormClosing(object sender, FormClosingEventArgs e)
		{
			// While the form is maximized or minimized, RestoreBounds keeps the normal-state
			// rectangle; WindMode uses the codes the constructor reads.
			Rectangle b = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
			ad.WindPosX = b.X;
			ad.WindPosY = b.Y;
			ad.WindWidth = b.Width;
			ad.WindHeight = b.Height;
			ad.WindMode = WindowState == FormWindowState.Maximized ? 1 : WindowState == FormWindowState.Minimized ? 2 : 0;
			SaveSettings(ad, Path.Combine(dir, "appdata.xml"));
			sc.Save(Path.Combine(dir, "ExtraSC.txt"));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Box i sits at y = 26 + 32i and is 30 high, leaving a 2-pixel gap (box 9 is at 314), so
		/// the SC page scrolls. timer1 joins components and is disposed with it.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            tabControl1 = new TabControl();
            logPage = new TabPage();
            scPage = new TabPage();
            messageList = new ListBox();
            idListButton = new Button();
            pageDownButton = new Button();
            pageUpButton = new Button();
            scBox = new TextBox[10];
            timer1 = new Timer(components);
            tabControl1.SuspendLayout();
            logPage.SuspendLayout();
            scPage.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(logPage);
            tabControl1.Controls.Add(scPage);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new Point(0, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(334, 111);
            tabControl1.TabIndex = 0;
            // 
            // logPage
            // 
            logPage.Controls.Add(messageList);
            logPage.Controls.Add(idListButton);
            logPage.Location = new Point(4, 22);
            logPage.Name = "logPage";
            logPage.Size = new Size(326, 85);
            logPage.TabIndex = 0;
            logPage.Text = "Log";
            // 
            // scPage
            // 
            scPage.AutoScroll = true;
            scPage.Controls.Add(pageDownButton);
            scPage.Controls.Add(pageUpButton);
            scPage.Location = new Point(4, 22);
            scPage.Name = "scPage";
            scPage.Size = new Size(326, 85);
            scPage.TabIndex = 1;
            scPage.Text = "SC";
            // 
            // messageList
            // 
            messageList.Dock = DockStyle.Fill;
            messageList.FormattingEnabled = true;
            messageList.HorizontalScrollbar = true;
            messageList.IntegralHeight = false;
            messageList.ItemHeight = 12;
            messageList.Location = new Point(0, 0);
            messageList.Name = "messageList";
            messageList.Size = new Size(326, 65);
            messageList.TabIndex = 0;
            messageList.DoubleClick += new EventHandler(messageList_DoubleClick);
            // 
            // idListButton
            // 
            idListButton.Dock = DockStyle.Bottom;
            idListButton.Location = new Point(0, 65);
            idListButton.Name = "idListButton";
            idListButton.Size = new Size(326, 20);
            idListButton.TabIndex = 1;
            idListButton.Text = "ID List";
            idListButton.Click += new EventHandler(idListButton_Click);
            // 
            // pageDownButton
            // 
            pageDownButton.Location = new Point(3, 3);
            pageDownButton.Name = "pageDownButton";
            pageDownButton.Size = new Size(30, 20);
            pageDownButton.TabIndex = 0;
            pageDownButton.Text = "<";
            pageDownButton.Click += new EventHandler(pageDownButton_Click);
            // 
            // pageUpButton
            // 
            pageUpButton.Location = new Point(36, 3);
            pageUpButton.Name = "pageUpButton";
            pageUpButton.Size = new Size(30, 20);
            pageUpButton.TabIndex = 1;
            pageUpButton.Text = ">";
            pageUpButton.Click += new EventHandler(pageUpButton_Click);
            // 
            // scBox0 - scBox9
            // 
            for (int i = 0; i < scBox.Length; i++)
            {
                scBox[i] = new TextBox();
                scBox[i].AcceptsReturn = true;
                scBox[i].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                scBox[i].Location = new Point(3, 26 + (i * 32));
                scBox[i].Multiline = true;
                scBox[i].Name = "scBox" + i.ToString();
                scBox[i].Size = new Size(303, 30);
                scBox[i].TabIndex = 2 + i;
                scBox[i].TextChanged += new EventHandler(scBox_TextChanged);
                scPage.Controls.Add(scBox[i]);
            }
            // 
            // timer1
            // 
            timer1.Tick += new EventHandler(timer1_Tick);
            // 
            // mainform
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(334, 111);
            Controls.Add(tabControl1);
            Name = "mainform";
            StartPosition = FormStartPosition.Manual;
            Text = "ChatLogReader";
            FormClosing += new FormClosingEventHandler(mainform_FormClosing);
            tabControl1.ResumeLayout(false);
            logPage.ResumeLayout(false);
            scPage.ResumeLayout(false);
            ResumeLayout(false);
		}
	}
}
