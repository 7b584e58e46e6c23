namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// The paging state of a result grid, created afresh by each load: rows per page, the
        /// number of pages, the current page and the selected row.
        /// </summary>
        public sealed class PageSource
        {
            public int PageSize;
            public int PageCount;
            public int CurrentPage;
            public int Position;
            public int SelectedRow;
            public int RowOffset;

            /// <summary>The rows per page, under the name the installed-programs grids use.</summary>
            public int PageSize2
            {
                get { return PageSize; }
                set { PageSize = value; }
            }

            /// <summary>The rows per page, under the name the agent grids use.</summary>
            public int Value
            {
                get { return PageSize; }
                set { PageSize = value; }
            }

            /// <summary>Puts the paging back on its first page with nothing selected.</summary>
            public void RefreshPaging()
            {
                PageCount = 0;
                CurrentPage = 0;
                Position = 0;
                SelectedRow = 0;
                RowOffset = 0;
            }
        }
    }
}
