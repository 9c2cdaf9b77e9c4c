/*
 * Serializable query result pairing a list of rows with the order of the column names.
 */
using System;
using System.Collections;

namespace RalvoRix.SA06
{
    /// <summary>
    /// 带列顺序的查询结果：行（Hashtable）与列名顺序。
    /// </summary>
    [Serializable]
    public class CoreReturnSortObject
    {
        private ArrayList result = new ArrayList();
        private string[] colIdx = new string[0];

        /// <summary>
        /// Returns the held ArrayList itself, not a copy, and returns null after setResult(null).
        /// </summary>
        public IList getResult() { return result; }
        public void setResult(ArrayList rows) { result = rows; }
        public string[] getColIdx() { return colIdx; }
        public void setColIdx(string[] columns) { colIdx = columns; }
    }
}
