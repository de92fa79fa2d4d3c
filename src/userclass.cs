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
    }
}
