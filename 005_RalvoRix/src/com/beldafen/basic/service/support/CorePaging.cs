/*
 * Holds one page of query results, together with the page size, the current page and the total
 * record count. The page count is not stored but recomputed from these on each read of Total.
 */
using System;
using System.Collections.Generic;



namespace com.beldafen.basic.service.support
{
    [Serializable]
    public class CorePaging<T>
    {
        private List<T> rows;
        public List<T> Rows
        {
            get { return rows; }
            set { rows = value; }
        }


        /// <summary>
        /// Overwritten on every read of Total, which has no setter.
        /// </summary>
        private long total = 1;
        public long Total
        {
            get
            {
                if (maxResults != 0)
                {
                    // This rounds the page count up: 25 records at 10 per page gives 2 + 1 = 3, 20
                    // records gives 2, and 0 records gives 0. A page size of 0 gives 1.
                    total = records % maxResults == 0 ? records / maxResults : records / maxResults + 1;
                }
                else
                {
                    total = 1;
                }
                return total;
            }
        }

        /// <summary>
        /// The default page size is 10.
        /// </summary>
        private int maxResults = 10;
        public int MaxResults
        {
            get { return maxResults; }
            set { maxResults = value; }
        }

        private int currentPage;
        public int CurrentPage
        {
            get { return currentPage; }
            set { currentPage = value; }
        }

        private long records;
        public long Records
        {
            get { return records; }
            set { records = value; }
        }
    }
}
