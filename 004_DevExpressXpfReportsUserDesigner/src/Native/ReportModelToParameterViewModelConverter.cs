/*
 * Lets XAML turn a report diagram item into a new ParameterEditorViewModel for the parameter
 * editor. Conversion is one-way, and ConvertBack throws. The markup extension creates the
 * converter inline.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
    public class ReportModelToParameterViewModelConverter : IValueConverter {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // The value must be an XtraReportDiagramItem; each conversion creates a separate view
            // model, so bindings never share edits.
            var xtraReportDiagramItem = (XtraReportDiagramItem)value;
            return Editors.ParameterEditorViewModel.Create(xtraReportDiagramItem);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
        #endregion
    }
    public class ReportModelToParameterViewModelConverterExtension : MarkupExtension {
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return new ReportModelToParameterViewModelConverter();
        }
    }
}
