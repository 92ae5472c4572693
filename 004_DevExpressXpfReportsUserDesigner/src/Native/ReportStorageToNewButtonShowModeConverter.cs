/*
 * A XAML converter, usable directly as a markup extension, that turns a report storage into the
 * show mode of the New button. It gives DefaultNewButtonShowMode when the storage can create new
 * reports, and NoWhere otherwise.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using DevExpress.Internal;
using DevExpress.Xpf.Core;
using DevExpress.XtraReports.Design;

namespace DevExpress.Xpf.Reports.UserDesigner.Native
{
    public class ReportStorageToNewButtonShowModeConverter : System.Windows.Markup.MarkupExtension, IValueConverter
    {
        public static NewButtonShowMode DefaultNewButtonShowMode { get; set; }

        static ReportStorageToNewButtonShowModeConverter()
        {
            DefaultNewButtonShowMode = NewButtonShowMode.InTabPanel;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var storage = value as IReportStorage;
            // A null value, or one that is not an IReportStorage, makes Return fall back to false,
            // so the button gets NoWhere.
            return storage.Return(x => x.CanCreateNew(), () => false) ? DefaultNewButtonShowMode : NewButtonShowMode.NoWhere;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
