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
		private ListBox messageList;
		private Timer timer1;

		appdata ad;			//設定
		FileCheck2 fc;		//ログの監視
		mesbuffer mb;		//繰り返しのフィルタ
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
			this.InitializeComponent();
			this.dir = dir;
			ad = LoadSettings(Path.Combine(dir, "appdata.xml"));
			Location = new Point(ad.WindPosX, ad.WindPosY);
			Size = new Size(ad.WindWidth, ad.WindHeight);
			WindowState = ad.WindMode == 1 ? FormWindowState.Maximized : ad.WindMode == 2 ? FormWindowState.Minimized : FormWindowState.Normal;

			logDir = docs + ad.BaseDir2 + ad.LogDir2;
			fc = new FileCheck2(NewestLog(), 1, 1);
			mb = new mesbuffer();
			mb.Max = ad.MesBuffer;
			timer1.Interval = ad.interval;
			timer1.Enabled = true;
		}

		/// <summary>
		/// 設定を読み込む(ファイルが無ければ既定値)
		/// </summary>
		internal static appdata LoadSettings(string fName)
		{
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
				if (mb.Stack(s))
				{
					messageList.Items.Add(s);
					messageList.TopIndex = messageList.Items.Count - 1;
				}
			}
		}

		private void mainform_FormClosing(object sender, FormClosingEventArgs e)
		{
			Rectangle b = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
			ad.WindPosX = b.X;
			ad.WindPosY = b.Y;
			ad.WindWidth = b.Width;
			ad.WindHeight = b.Height;
			ad.WindMode = WindowState == FormWindowState.Maximized ? 1 : WindowState == FormWindowState.Minimized ? 2 : 0;
			SaveSettings(ad, Path.Combine(dir, "appdata.xml"));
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
            messageList = new ListBox();
            timer1 = new Timer(components);
            SuspendLayout();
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
            messageList.Size = new Size(334, 111);
            messageList.TabIndex = 0;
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
            Controls.Add(messageList);
            Name = "mainform";
            StartPosition = FormStartPosition.Manual;
            Text = "ChatLogReader";
            FormClosing += new FormClosingEventHandler(mainform_FormClosing);
            ResumeLayout(false);
		}
	}
}
