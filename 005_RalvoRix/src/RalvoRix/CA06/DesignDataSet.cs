/*
 * Builds a data set with one table, "DataTable1", holding one column per DesignGridBase in list
 * order, with name, caption and type copied from it; AcceptChanges leaves the new set with no
 * pending changes.
 */
using System.Data;
using System.Collections.Generic;

namespace RalvoRix.CA06
{
    /// <summary>
    /// 栅格数据类型。
    /// </summary>
    public class DesignDataSet : System.Data.DataSet
    {
        public DesignDataSet(List<DesignGridBase> ColList)
        {
            DataTable dtNew = new DataTable("DataTable1");
            DataColumn dc;
            foreach (DesignGridBase col in ColList)
            {
                dc = new DataColumn();
                dc.ColumnName = col.ColumnName;
                dc.Caption = col.ColumnCaption;
                dc.DataType = col.ColumnDBType;
                // Two columns with the same name make Add throw DuplicateNameException.
                dtNew.Columns.Add(dc);
            }
            this.Tables.Add(dtNew);
            this.AcceptChanges();
        }

    }
}
