/*
 * Holds what the chat log showed for one player ID: the first-seen time, a message count, and up
 * to eight character names with display and voice settings.
 */
using System;

namespace PSO2yomi
{
    /// <summary>
    /// チャットログで見たプレイヤーID一つ分
    /// </summary>
    public class user2
    {
        public int ID;                  //プレイヤーID
        public string Since;            //最初に見た時刻
        public int Counter;             //見たメッセージの数
        /// <summary>
        /// IDが使ったキャラクター名ごとに一つ、常に8個
        /// </summary>
        public userdata[] UserData;

        public user2()
        {
            // Every slot is filled, so the name searches in userclass never meet a null element; a
            // slot counts as free when its Name is null.
            UserData = new userdata[8];
            for (int i = 0; i < UserData.Length; i++)
            {
                UserData[i] = new userdata();
            }
        }
    }

    /// <summary>
    /// キャラクター名一つ分の設定
    /// </summary>
    public class userdata
    {
        public string Name;                 //名前(未使用ならnull)
        public string Color = "#FFFFFF";    //色(ColorTranslator.FromHtmlの形)
        public bool Voice_Enable;           //読み上げ
        // VoiceStateと同じ未設定の値
        public short Type = 1;
        public short Speed = -1;
        public short Tone = -1;
    }
}
