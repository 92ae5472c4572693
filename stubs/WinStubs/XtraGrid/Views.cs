// Stand-in for the vendor grid's views: a view shows the data source of the grid that holds
// it; GridView adds its print options.
namespace DevExpress.XtraGrid.Views.Base
{
    public partial class BaseView
    {
        public GridControl GridControl { get; internal set; }

        public object DataSource
        {
            get { return GridControl == null ? null : GridControl.DataSource; }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridOptionsPrint
    {
        public GridOptionsPrint()
        {
            PrintHorzLines = true;
            PrintVertLines = true;
        }

        public bool PrintHorzLines { get; set; }

        public bool PrintVertLines { get; set; }

        public bool ExpandAllDetails { get; set; }
    }

    public partial class GridView : DevExpress.XtraGrid.Views.Base.BaseView
    {
        public GridView()
        {
            OptionsPrint = new GridOptionsPrint();
        }

        public GridOptionsPrint OptionsPrint { get; private set; }
    }
}
