/*
 * Serializable holder for one paged SQL query. It keeps the statement and its parameters, the
 * requested page and page size, and the row list, total page count and column list filled from a
 * result. Getters and setters store and return the values unchanged, with no range checks.
 */
using System;
using System.Collections;

namespace RalvoRix.SA06
{
    [Serializable]
    public class CorePageObject
    {
        //当前页数
        private int currentPage = 1;
        //页面行数
        private int pageSize = 20;
        //执行的sql语句
        private string sql = "";
        //返回结果集合 
        private ArrayList result = new ArrayList();      
        //sql查询参数
        private object[] sqlparamter;
        //总页数
        private int totalPage = 0;
        
        /// <summary>
        /// Stays null until setColIdx is called, whereas result starts as an empty list.
        /// </summary>
        private string[] colIdx = null;

        //控制查询总数的值
        private int nMax = 0;

        /// <summary>
        /// Pages count from 1, and a new object asks for page 1 with 20 rows per page.
        /// </summary>
        public int getCurrentPage()
        {
            return this.currentPage;
        }
        public void setCurrentPage(int currentPage)
        {
            this.currentPage = currentPage;
        }
        public int getPageSize()
        {
            return this.pageSize;
        }
        public void setPageSize(int pageSize)
        {
            this.pageSize = pageSize;
        }
        public int getTotalPage()
        {
            return totalPage;
        }
        public void setTotalPage(int totalPage)
        {
            this.totalPage = totalPage;
        }
        /// <summary>
        /// Returns the stored list itself, so changes the caller makes to it show up in this
        /// object.
        /// </summary>
        public System.Collections.ArrayList getResult()
        {
            return result;
        }
        public void setResult(System.Collections.ArrayList result)
        {
            this.result = result;
        }
        public string[] getColIdx()
        {
            return colIdx;
        }
        public void setColIdx(string[] colIdx)
        {
            this.colIdx = colIdx;
        }
        public string getSql()
        {
            return sql;
        }
        public void setSql(string sql)
        {
            this.sql = sql;
        }
        public object[] getSqlparamter()
        {
            return sqlparamter;
        }
        public void setSqlparamter(object[] sqlparamter)
        {
            this.sqlparamter = sqlparamter;
        }

        public int getNMax()
        {
            return this.nMax;
        }
        public void setNMax(int max)
        {
            this.nMax = max;
        }
    }
}
