/*
 * Remembers up to Max recent distinct strings, so callers can tell whether a message has already
 * been seen.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace PSO2yomi
{
    class mesbuffer
    {
        private List<string> strBuffer;
        private int _max;
        public Boolean Result;
        /// <summary>
        /// Lowering Max removes the oldest entries from the front until the count fits.
        /// </summary>
        public int Max
        {
            get { return _max; }
            set
            {
                _max = value;
                while (strBuffer.Count > value)
                {
                    strBuffer.RemoveAt(0);
                }
            }
        }
        /// <summary>
        /// Returns true for a string not yet held, adding it and dropping the oldest entry past
        /// Max, and false for a duplicate. With Max 0, every call returns true, stores nothing and
        /// leaves Result unchanged.
        /// </summary>
        public Boolean Stack(string str)
        {
            if (_max == 0) return true;
            if (strBuffer.Find(s => s == str) == null)
            {
                this.Result = true;
                strBuffer.Add(str);
                if (strBuffer.Count > _max)
                {
                    strBuffer.RemoveAt(0);
                }
            }
            else
            {
                this.Result = false;
            }
            return this.Result;
        }
        public mesbuffer()
        {
            this.strBuffer = new List<string>();
            this._max = 0;
        }
    }
}
