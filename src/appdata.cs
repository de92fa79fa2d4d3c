/*
 * Holds the application's settings as public fields, and the class is marked [Serializable] so the
 * whole object can be stored and restored as one unit. Defaults come from field initializers. The
 * constructor then creates one StateFlag for each message type (public, party, mail, whisper,
 * group) and one VoiceState for each of those plus VS_Trans, so none of them is null on a new
 * instance. DGVstate, StateFlag and VoiceState are small per-item records that carry their own
 * defaults.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PSO2yomi
{
    [Serializable]
	public class appdata
	{
		public int				WindPosX;					//ウインドウの位置Ｘ
		public int				WindPosY;					//ウインドウの位置Ｙ
        public int              WindWidth = 350;			//ウインドウの幅(Default=350)
        public int              WindHeight = 150;			//ウインドウの高さ(Default=150)
		public int				WindMode;					//最大化(1)、最小化(2)、標準(0)
        public int              appMode;                    //終了する挙動
        public int              NextMode;                   //強化、シャアトを考慮したモード

        public string ProfileName = "";                     //プロファイル名
        /// <summary>
        /// These directory fragments begin with a backslash, so they are appended to another path
        /// rather than used alone.
        /// </summary>
        public string BaseDir1 = "\\SEGA\\PHANTASY STAR UNIVERSE Illuminus";//ログファイルがあるBaseDir
        public string BaseDir2 = "\\SEGA\\PHANTASYSTARONLINE2"; //ログファイルがあるBaseDir
        public string LogDir1 = "\\LOG"; //LOGのディレクトリ
        public string LogDir2 = "\\log_ngs"; //LOGのディレクトリ
        public string PicDir1 = "\\SCREENSHOT"; //SSのディレクトリ
        public string PicDir2 = "\\pictures"; //SSのディレクトリ
        public string SaveDir = "";

		//パブリック、パーティ、メール、ウィスパー、グループ
        public String	RegStr1 = "\\{[a-zA-Z+-]*\\}"; //制御文字正規表現
        public String RegStr2 = @"^\"";(^|\s)/ci\d+?((\s(\d+|nw|t\d|s\d+)){1,4});(^|\s)/(f|m|c)?la\s([_a-zA-Z0-9'-]+)(\ss\d)?;(^|\s)/((ca?o?(s|mo?u?f(lage)?)\w*)\s([*＊・\w]+)){1,2}\s*;/\w+\s*(on|off)\s*\d*\s*;(^|\s)/\w*;^\s";
                                                            //不要な圧縮文正規表現
        public String	RegAArt = "[\\\\\\{\\}\\|\\[\\]\'\\(\\)<>#\\%*\\+\\-\\?_？ωー＿／＼]+"; //アスキーアート正規表現
        /// <summary>
        /// Matches text made only of printable ASCII characters, from space through tilde.
        /// </summary>
        public String   RegEngl = "^[ \\x20-\\x7e]+$"; //半角英数字

		public String	Dir = "";	                //アプリのDir
        public int      interval = 200;             //インターバル(ms)
        public int      MesBuffer = 1;              //メッセージバッファ[0|1|2]


        /// <summary>
        /// The loopback address, so by default the speech program is reached on the same machine.
        /// </summary>
        public String   BouyomiIP = "127.0.0.1";    //棒読みちゃんのIP
        public int      BouyomiPort = 50001;        //棒読みちゃんのポートNo
        public String   BouyomiDir = "";			//棒読みちゃんのディレクトリ

        public String   SofTalkDir = "";            //ソフトトークの場所

        public bool     BouyomiOn = true;           //棒読みちゃんはONが分かりやすい
        public bool     repCome = false;            //なんかのコメントを抑制(現在未実装)
        public bool     AllLogDelete = false;       //起動時ログを削除
        public bool     IDmanegementON = false;     //ID管理を使う
        public bool     IDVoiceON = false;          //ID管理の読み上げを行う
        public bool     TTrayMode = false;          //終了をタスクトレイ格納にする
        public bool     MultiLine = false;          //複数行表示を有効にする
        public bool     SofTalkOn = false;          //ソフトトークONかOFF
        public bool     TtsOn = false;              //SAPI5ボイスON/OFF
        public bool     TranslateOn = false;        //自動翻訳ON/OFF
        public bool     GoogleLisnOn = false;       //リスン機能(マイク)
        /// <summary>
        /// Colours are kept as comma-separated number text rather than as Color values.
        /// </summary>
        public string   BackColor1 = "204,255,255"; //背景色1
        public string   BackColor2 = "45,59,80";    //背景色2
		public String	sDate;
		public Point MeterPos;				//文字色を変えるメーター
		public int		MeterLevel;					//文字色を変えるメーターのレベル
        /// <summary>
        /// The constructor does not create this array, so it stays null until it is assigned.
        /// </summary>
        public DGVstate[] DGV;                     //グラグのInfo
        /// <summary>
        /// Each of these chooses which parts of a message of that type (time, name, ID, comment)
        /// are read aloud.
        /// </summary>
        public StateFlag PubVoice;				//読み上げるパブリックのコメント属性
		public StateFlag PtyVoice;					//読み上げるパティのコメント属性
		public StateFlag MailVoice;					//読み上げるメールの属性
		public StateFlag WispVoice;					//読み上げるウィスパーの属性
        public StateFlag GroupVoice;				//読み上げるグループ属性
        public int MyID;                    //ID管理で自分の番号
        public string BaseLang = "ja";      //自動翻訳する場合の耳言語
        public string WebURL = "";          //WebURL

        public VoiceState VS_Pub;
        public VoiceState VS_Pty;
        public VoiceState VS_Mail;
        public VoiceState VS_Wisp;
        public VoiceState VS_Group;
        public VoiceState VS_Trans;

        //マグタイマー
        public int MagTimerMax = 2200;               //マグ餌タイマーの最大値
        public string MagTimerMessage = "y)マグ餌の時間だよ";

		public appdata()
		{
            PubVoice = new StateFlag();
            PtyVoice = new StateFlag();
            MailVoice = new StateFlag();
            WispVoice = new StateFlag();
            GroupVoice = new StateFlag();

            VS_Pub = new VoiceState();
            VS_Pty = new VoiceState();
            VS_Mail = new VoiceState();
            VS_Wisp = new VoiceState();
            VS_Group = new VoiceState();
            VS_Trans = new VoiceState();

            // Constructor bodies run after field initializers, so these values replace the 2200
            // and the message set above on every new instance.
            MagTimerMax = 300;
            MagTimerMessage = "ぴっぴっぴっぽーん";
		}
	}

    /// <summary>
    /// グラグの情報(Default:Width=20)
    /// </summary>
    public class DGVstate
    {
        public int Width;
        public int Index;
        public DGVstate()
        {
            Width = 20;
            Index = 0;
        }
    }

    /// <summary>
    /// 読み上げるコメント属性
    /// </summary>
    public class StateFlag
    {
        public Boolean Master; //全体
        public Boolean Time;	//時間
        public Boolean Name;	//名前
        public Boolean ID;		//ID(None未使用)
        public Boolean Comment;	//コメント

        /// <summary>
        /// Only Comment starts true; Master and the other parts start off, so nothing is read for a
        /// type until it is enabled.
        /// </summary>
        public StateFlag()
        {
            Master = false;
            Time = false;
            Name = false;
            ID = false;
            Comment = true;
        }
    }

    public class VoiceState
    {
        public short Volume;
        public short Speed;
        public short Tone;
        public short Type;
        public VoiceState()
        {
            Volume = -1;
            Speed = -1;
            Tone = -1;
            Type = 1;
        }
        /// <summary>
        /// Copies all four values, so the new object can be changed without affecting obj.
        /// </summary>
        public VoiceState(VoiceState obj)
        {
            Volume = obj.Volume;
            Speed = obj.Speed;
            Tone = obj.Tone;
            Type = obj.Type;
        }
    }
}
