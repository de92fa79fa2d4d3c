/*
 * Follows a growing log file and turns newly appended text into queued entries. oPos is the byte
 * offset already consumed. Each Check call opens the file shared, seeks to oPos and reads one
 * entry, which is a first line plus the following lines that contain no tab. It then advances oPos
 * by the bytes that entry used, computed from the text length in the current encoding. Entries
 * wait in sWork until GetText removes them oldest first. The constructor starts at the current end
 * of the file while reset starts at byte 0, and SetEncord keeps the offset arithmetic matched to
 * the file's encoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace PSO2yomi
{
    class FileCheck2
    {
        string fName;
        int Rows;
        bool bEnable;
        long oFSize;
        /// <summary>
        /// Byte offset of the next unread text; Check reads only when the file is longer than this.
        /// </summary>
        long oPos;
        private List<string> sWork;
        private Encoding ed;
        /// <summary>
        /// Byte length of CRLF in the current encoding, added once for each line consumed; it is 4
        /// in UTF-16 and 2 in UTF-8.
        /// </summary>
        int RN;
        /// <summary>
        /// With 0, the first line of an entry gets a tab appended; with 1, it is kept as read.
        /// </summary>
        int Mode;

        /// <summary>
        /// ファイルチェックのコンストラクタ
        /// </summary>
        /// <param name="filename">ログファイル名</param>
        /// <param name="row">抜き出す行数</param>
        /// <param name="mode">0,1</param>
        public FileCheck2(string filename,int row, int mode)
        {
            this.Mode = mode;
            this.fName = filename;
            this.Rows = row;
            this.oFSize = 0;
            this.oPos = 0;

            if(System.IO.File.Exists(fName))
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(fName);
                this.oFSize = fi.Length;
                // Starting at the current end means text already in the file is skipped.
                oPos = oFSize;
            }
            sWork = new List<string>();
            // UTF-16 is the default, where CRLF takes 4 bytes, which matches RN below.
            ed = System.Text.Encoding.GetEncoding("utf-16");
            this.RN = 4;
        }

        ~FileCheck2()
        {
            bEnable = false;
        }


        /// <summary>
        /// Exposes the byte offset so a caller can read or move where the next Check starts.
        /// </summary>
        public long OldPosition
        {
            get { return oPos; }
            set { this.oPos = value; }
        }

        public void SetEncord(string str)
        {
            ed = System.Text.Encoding.GetEncoding(str);
            // Recomputes the line-break size so that offsets stay correct in the new encoding.
            this.RN = ed.GetByteCount("\r\n");
        }

        /// <summary>
        /// ファイルチェックのメンバを初期化し再スタートする
        /// </summary>
        /// <param name="filename">ログファイル名</param>
        /// <param name="row">抜き出す行数</param>
        /// <param name="mode">0,1</param>
        /// <returns>失敗した場合はfalse</returns>
        public bool reset(string filename, int row, int mode)
        {
            this.fName = filename;
            this.Rows = row;
            this.Mode = mode;

            Boolean rel = false;

            this.oFSize = 0;
            this.oPos = 0;

            if (System.IO.File.Exists(fName))
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(fName);
                this.oFSize = fi.Length;
                // Unlike the constructor, reading restarts at byte 0, so the whole existing file
                // is queued again over later Check calls.
                oPos = 0;
                rel = true;
            }
            // False when the file is missing, although the offset has still been cleared.
            return rel;
        }

        public bool Enable
        {
            get { return this.bEnable; }
        }

        /// <summary>
        /// ファイルを監視して新しい行があればリストに追加する
        /// </summary>
        /// <returns>ファイルが存在しない場合のみtrue</returns>
        public Boolean Check()
        {
            int nWkPos = 0;
            Boolean bRet = true;

            // bRet stays true only when the file is missing; every path through an existing file
            // sets it false, including when there is nothing new.
            if (System.IO.File.Exists(fName))
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(fName);

                if (oPos < fi.Length)
                {
                    bRet = false;
                    try
                    {
                        // FileShare.ReadWrite lets the file be opened while another process keeps
                        // it open for writing.
                        System.IO.FileStream fs = new System.IO.FileStream(fName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                        fs.Position = oPos;
                        System.IO.StreamReader sr = new System.IO.StreamReader(fs, ed);

                        long nLength = fi.Length;

                        string strTxt = "";
                        strTxt = sr.ReadLine();
                        // nWkPos counts the lines consumed from the file, and each one adds RN
                        // bytes to oPos below.
                        nWkPos++;

                        if (strTxt != null)
                        {
                            // An empty first line queues nothing and moves oPos on by a fixed 2
                            // bytes, whatever RN is.
                            if (strTxt != "")
                            {
                                if (Mode == 0)
                                {
                                    strTxt += "\t";
                                }

                                string strWork = "";
                                Boolean bWkLoop = true;

                                //ファイルを読み込んで次の権利を取るまで
                                do
                                {
                                    try
                                    {
                                        strWork = sr.ReadLine();
                                        if (strWork != null)
                                        {
                                            if (strWork != "")
                                            {
                                                // A line with no tab continues the current entry and
                                                // is joined without a separator. A line with a tab
                                                // starts the next entry, ends the loop and is not
                                                // counted, so the next Check begins at that line.
                                                if (strWork.IndexOf("\t") == -1)
                                                {
                                                    strTxt += strWork;
                                                    nWkPos++;
                                                }
                                                else
                                                {
                                                    bWkLoop = false;
                                                }
                                            }
                                            else
                                            {
                                                // Blank lines are skipped but still counted, so
                                                // their line breaks are included in the offset.
                                                nWkPos++;
                                            }
                                        }
                                        else
                                        {
                                            bWkLoop = false;
                                        }
                                    }
                                    catch
                                    {
                                        // A read error ends the entry with whatever has been
                                        // joined so far.
                                        bWkLoop = false;
                                    }
                                } while (bWkLoop);

                                //モード０ならTABがクリアされるのでおまじないをしてしまう
                                if (Mode == 0)
                                {
                                    // Takes off the appended tab's bytes; each counted line adds RN
                                    // bytes. Example in UTF-16: a 10-character text plus tab is 22
                                    // bytes, so with two lines oPos grows by 22-2+2*4 = 28.
                                    oPos += ed.GetByteCount(strTxt) - ed.GetByteCount("\t") + (nWkPos * RN);
                                }
                                //モード１ならマルマル移動するだけ
                                if(Mode == 1)
                                {
                                    // Example in UTF-16: a 5-character line plus a 3-character
                                    // continuation is 16 bytes, and two lines add 2*4, so oPos
                                    // grows by 24.
                                    oPos += ed.GetByteCount(strTxt) + (nWkPos * RN);
                                }
                                if (strTxt != "")
                                { sWork.Add(strTxt); }
                            }
                            else
                            {
                                //一行だけの改行なら
                                oPos += 2;
                            }
                        }

                        // Only one entry is taken per call, so text after it is picked up by later
                        // Check calls.
                        oFSize = nLength;
                        sr.Close();

                        //ファイルストリームを閉じる
                        fs.Close();
                    }
                    catch
                    {
                        //失敗したとき(ほぼ無い)
                        bRet = false;
                    }
                }
                else
                {
                    bRet = false;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 次のテキスト行を返す
        /// </summary>
        /// <returns></returns>
        public string GetText()
        {
            // Returns and removes the oldest queued entry. An empty string means the queue is
            // empty, because only non-empty entries are ever added.
            string r = "";
            if (sWork != null)
            {
                if (sWork.Count >= 1)
                {
                    r = sWork.First();
                    this.sWork.RemoveAt(0);
                }
            }
            return r;
        }


    }
}
