/*
 * Carries a paging request's target page, sort column and sort direction as values the constructor
 * sets once; Direction is a plain string that is passed on unchecked.
 */
using System;

namespace ServerAdmin
{
    /// <summary>
    /// 翻页事件参数：目标页、排序列及方向
    /// </summary>
    public class PagingEventArg : EventArgs
    {
        public int PageIndex { get; private set; }
        public string SortName { get; private set; }
        public string Direction { get; private set; }

        public PagingEventArg(int pageIndex, string sortName, string direction)
        {
            PageIndex = pageIndex;
            SortName = sortName;
            Direction = direction;
        }
    }
}
