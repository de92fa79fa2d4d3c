/*
 * Keeps a fixed set of text entries split into pages of ten and shows one page at a time in ten
 * registered TextBoxes. The constructor creates 51 empty entries, which is five pages plus one
 * extra slot. AddTBox must register all ten boxes before any page change, because ChangePage
 * writes to each of them. SetSC writes into the current page, and PageUp and PageDown move
 * _NowPage and refresh the boxes. Load and Save round-trip the whole list as one line per entry,
 * with line breaks swapped for a placeholder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace PSO2yomi
{
	/// <summary>
	/// ショートカット文書を管理する(アプリのSC文章)
	/// </summary>
	class ExtraSC
	{
        /// <summary>
        /// Entries per page, and also the number of TextBoxes that display one page.
        /// </summary>
        const int MAX = 10;

        /// <summary>
        /// Flat store of all entries; page p, slot i lives at index p*MAX+i.
        /// </summary>
        List<string> strList;

        /// <summary>
        /// 現在既に使っている増築位置(今表示されている)
        /// </summary>
        TextBox[] TBoxList;

        /// <summary>
        /// Page currently shown and written by SetSC; PageUp and PageDown keep it within 0 to
        /// _MaxPage.
        /// </summary>
        int _NowPage;

        /// <summary>
        /// 現在の検索の基準になっているページ
        /// </summary>
        public int NowPage
        {
            get {return _NowPage;}
        }

        /// <summary>
        /// Highest page index; it is 4 after construction and is recomputed by Load from the list
        /// size.
        /// </summary>
        int _MaxPage;
        public int MaxPage
        {
            get { return _MaxPage; }
        }

        /// <summary>
        /// Counts every entry, including empty placeholders and anything appended by AddSC.
        /// </summary>
        public int Count
        {
            get { return strList.Count; }
        }

        public ExtraSC()
		{
            strList = new List<string>();
            strList.Capacity = 100;
            _MaxPage = 4;
            // Creates MAX*(_MaxPage+1)+1 = 10*5+1 = 51 empty entries, so every page up to _MaxPage
            // can be read without growing the list.
            for (int i = 0; i < ((MAX*(_MaxPage + 1)) + 1); i++)
            {
                strList.Add("");
            }
            TBoxList = new TextBox[MAX];
            _NowPage = 0;
		}

        /// <summary>
        /// 0〜4ページの間
        /// </summary>
        /// <param name="PageNo"></param>
        public void ChangePage(int PageNo)
        {
            // Copies entries PageNo*10 to PageNo*10+9 into the boxes, so every element of TBoxList
            // must already have been set through AddTBox.
            for (int i = 0; i < MAX; i++)
            {
                TBoxList[i].Text = strList[(PageNo*MAX) + i];
            }
        }

        /// <summary>
        /// 1つ下のページ
        /// </summary>
        public void PageDown()
        {
            // At page 0 it returns without refreshing the boxes.
            if(_NowPage <= 0)
            {
                return;
            }
            _NowPage--;
            ChangePage(_NowPage);
        }

        /// <summary>
        /// 1つ上のページ
        /// </summary>
        public void PageUp()
        {
            // At the last page the index stays put, but the boxes are still refreshed.
            if (_NowPage < _MaxPage)
            {
                _NowPage++;
            }
            ChangePage(_NowPage);
        }


        public string GetSC(int no)
        {
            // Only indexes greater than Count fall back to an empty string; other indexes read the
            // list directly.
            if(strList.Count < no)
            {
                return "";
            }
            else
            {
                return strList[no];
            }
        }

        /// <summary>
        /// 最後に追加
        /// </summary>
        /// <param name="str"></param>
        public void AddSC(string str)
        {
            // Appends after the paged slots and grows Count, which Save writes out and which Load
            // uses both as its read limit and to derive _MaxPage.
            strList.Add (str);
        }

        /// <summary>
        /// 現在の編集ページに書き込む
        /// </summary>
        /// <param name="str"></param>
        /// <param name="no"></param>
        public void SetSC(string str, int no)
        {
            // The index comes from the current page: page 2, slot 3 writes entry 23, and no must
            // be 0 to 9 to stay on that page.
            strList[(NowPage * MAX) + no] = str;
        }

        /// <summary>
        /// 削除は行わない
        /// </summary>
        /// <param name="no"></param>
        public void DelSC(int no)
        {
        }

        /// <summary>
        /// 変更するテキストボックスを指定
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="tbox"></param>
        public void AddTBox(int idx, TextBox tbox)
        {
            this.TBoxList[idx] = tbox;
            // Gives the box an empty context menu in place of the default one a TextBox shows on
            // right-click.
            tbox.ContextMenu = new ContextMenu();
        }

        /// <summary>
        /// ファイルからマクロを読み込む
        /// </summary>
        /// <param name="fName">ファイル名</param>
        /// <returns></returns>
        public int Load(string fName)
        {
            int idx = 0;

            // A missing file leaves every entry unchanged and reports 0 lines read.
            if (File.Exists(fName) == false)
            {
                return 0;
            }

            FileStream myStream = new FileStream(fName, FileMode.Open);
            StreamReader sr = new StreamReader(myStream);
            string s;
            do{
                s = sr.ReadLine();

                // Stops once every slot is filled, so all 51 lines that Save wrote (indexes 0 to
                // 50) are read; further lines are ignored.
                if (idx >= strList.Count)
                { s = null; }
                if (s != null)
                {
                    // Restores the line breaks that Save replaced with the placeholder, so one
                    // file line becomes one multi-line entry.
                    s = s.Replace("{改行}", "\r\n");
                    strList[idx] = s;
                    idx++;
                }
            }while (s != null);

            // Derives the last page from the list size; 51 entries give 51/10-1 = 4.
            _MaxPage = (strList.Count / MAX) - 1;

            sr.Close();
            myStream.Close();

            // Number of entries overwritten, which is at most Count.
            return idx;
        }

        /// <summary>
        /// ファイルにマクロを保存
        /// </summary>
        /// <param name="fName"></param>
        public void Save(string fName)
        {
            string s;
            // FileMode.Create replaces any existing file, so afterwards the file holds exactly the
            // current list.
            FileStream myStream = new FileStream(fName, FileMode.Create);
            StreamWriter sw = new StreamWriter(myStream);

            foreach (string str in strList)
            {
                // Line breaks inside an entry become the placeholder so that each entry takes
                // exactly one line, which Load relies on.
                s = str.Replace("\r\n", "{改行}");
                sw.WriteLine(s);
            }

            sw.Close();
            myStream.Close();
        }
	}
}
