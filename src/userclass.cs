/*
 * Keeps one user2 per numeric player ID, in first-seen order. record fills the list and find looks
 * entries up. Both split the line with parse, so a line either counts for an ID or is ignored by
 * both.
 */
using System;
using System.Collections.Generic;

namespace PSO2yomi
{
    /// <summary>
    /// 既知のID(最初に見た順)
    /// </summary>
    public class userclass
    {
        public List<user2> users = new List<user2>();

        /// <summary>
        /// ログの一行(時刻 TAB 番号 TAB チャンネル TAB プレイヤーID TAB 名前 TAB 本文)を記録する。
        /// プレイヤーIDが数字でない行は記録しない
        /// </summary>
        public void record(string line)
        {
            string[] f;
            int id;
            if (parse(line, out f, out id) == false)
            {
                return;
            }
            user2 u = users.Find(x => x.ID == id);
            if (u == null)
            {
                u = new user2();
                u.ID = id;
                u.Since = f[0];
                users.Add(u);
            }
            // Counts every recorded line, the first one included.
            u.Counter++;
            // 新しい名前は空いている最初の枠へ(8個とも使っていれば残さない)
            if (Array.Exists(u.UserData, d => d.Name == f[4]) == false)
            {
                userdata free = Array.Find(u.UserData, d => d.Name == null);
                if (free != null)
                {
                    free.Name = f[4];
                }
            }
        }

        /// <summary>
        /// 行の送信者のusersでの番号(無ければ-1)を返す。slotはその名前のUserDataの枠(無ければ0)
        /// </summary>
        public int find(string line, out int slot)
        {
            string[] f;
            int id;
            slot = 0;
            if (parse(line, out f, out id) == false)
            {
                return -1;
            }
            int idx = users.FindIndex(x => x.ID == id);
            if (idx >= 0)
            {
                // FindIndex gives -1 for a name with no slot, such as a ninth name, and Math.Max
                // turns that into 0.
                slot = Math.Max(0, Array.FindIndex(users[idx].UserData, d => d.Name == f[4]));
            }
            return idx;
        }

        /// <summary>
        /// 行をTABで分ける。名前まであり、プレイヤーIDが数字ならtrue
        /// </summary>
        static bool parse(string line, out string[] f, out int id)
        {
            f = line.Split('\t');
            id = 0;
            // Needs at least five fields so that f[4], the name, exists; the body may be missing.
            // An empty ID field, as in a system line, fails TryParse.
            return f.Length >= 5 && int.TryParse(f[3], out id);
        }
    }
}
