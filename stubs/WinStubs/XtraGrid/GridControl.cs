// Stand-in for the vendor grid: a UserControl that holds a data source and the view
// (MainView, a GridView by default) that shows it.
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public partial class GridControl : UserControl
    {
        BaseView mainView;

        public GridControl()
        {
            MainView = new GridView();
        }

        public object DataSource { get; set; }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (mainView != null)
                    mainView.GridControl = this;
            }
        }
    }
}
