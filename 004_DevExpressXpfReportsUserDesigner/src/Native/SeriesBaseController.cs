/*
 * Wraps a chart series so that switching it to a swift plot view keeps the label the series had
 * just before the switch. The View setter captures that label and sets the freeze flag before
 * assigning the new view. While the freeze is on, the Label getter returns the captured label
 * instead of the series' own.
 */
using DevExpress.XtraCharts;
using DevExpress.XtraReports.UI;

namespace DevExpress.Xpf.Reports.UserDesigner.Native
{
    class SeriesBaseController
    {
        private readonly SeriesBase seriesBase;
        private bool isFreezed;
        private SeriesLabelBase freezedLabel;

        public SeriesBaseController(SeriesBase seriesBase)
        {
            this.seriesBase = seriesBase;
        }

        public SeriesViewBase View
        {
            get
            {
                return this.seriesBase.View;
            }
            set
            {
                if (value is SwiftPlotSeriesViewBase)
                {
                    this.freezedLabel = this.seriesBase.Label;
                    this.isFreezed = true;
                }
                else
                {
                    this.freezedLabel = null;

                    // Leaving a swift plot view clears the freeze, so Label again returns the
                    // series' own label.
                    if (this.seriesBase.View is SwiftPlotSeriesViewBase)
                        this.isFreezed = false;
                }

                this.seriesBase.View = value;
            }
        }
        public SeriesLabelBase Label
        {
            get
            {
                if (!this.isFreezed)
                    return this.seriesBase.Label;

                return this.freezedLabel;
            }
            set
            {
                // Assigning a label ends any freeze, so later reads return the series' own label
                // again.
                this.seriesBase.Label = value;
                this.freezedLabel = null;
                this.isFreezed = false;
            }
        }
    }
}
