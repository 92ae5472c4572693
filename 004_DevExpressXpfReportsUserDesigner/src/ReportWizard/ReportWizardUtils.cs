using System;
using System.Drawing;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using DevExpress.Data.XtraReports.Wizard;
using DevExpress.XtraPrinting;
using DevExpress.Xpf.DataAccess.DataSourceWizard;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Pages;
using System.Globalization;
using DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Utils;

namespace DevExpress.Xpf.Reports.UserDesigner.ReportWizard {
    public class ReportWizardPageTemplateSelector : DataSourceWizardPageTemplateSelector {
        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            // Falls back to the report wizard page lookup only when the data source wizard
            // selector returns null, so the base selector's templates take precedence.
            return base.SelectTemplate(item, container) ?? TryFindReportWizardPageTemplate(item, container);
        }
        DataTemplate TryFindReportWizardPageTemplate(object item, DependencyObject container) {
            // Null items and items that are not report wizard pages get no template from this
            // lookup.
            if(item == null || !typeof(ReportWizardPageBase).IsAssignableFrom(item.GetType()))
                return null;
            // Walks from the item's exact type up through its base types, so a template keyed by
            // the most derived type wins, and a page subclass without its own template reuses its
            // nearest ancestor's.
            for(Type type = item.GetType(); type != null; type = type.BaseType) {
                DataTemplate template = (DataTemplate)((FrameworkElement)container).TryFindResource(type);
                if(template != null)
                    return template;
            }
            return null;
        }
    }
}

namespace DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Utils {
    /// <summary>
    /// Expects four bound values in this order: width, height, the unit they are given in, and the
    /// unit to display.
    /// </summary>
    public class PaperKindToSizeStringConverter : MarkupExtension, IMultiValueConverter {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            GraphicsUnit sourceUnit = (GraphicsUnit)values[2];
            GraphicsUnit targetUnit = (GraphicsUnit)values[3];
            // Only inch and millimeter are accepted, for both the source and the target unit; any
            // other combination throws.
            if(sourceUnit == GraphicsUnit.Inch || sourceUnit == GraphicsUnit.Millimeter) {
                switch(targetUnit) {
                    case GraphicsUnit.Inch:
                    case GraphicsUnit.Millimeter:
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            } else {
                throw new InvalidOperationException();
            }
            // Both sides are converted with the same units, e.g. 210 x 297 millimeters to inches
            // gives about 8.2677 and 11.6929, which are shown as "8.27 x 11.69".
            float width = ConvertFloat((float)values[0], sourceUnit, targetUnit);
            float height = ConvertFloat((float)values[1], sourceUnit, targetUnit);
            return string.Format("{0} x {1}", width, height);
        }
        float ConvertFloat(float value, GraphicsUnit actual, GraphicsUnit expected) {
            // Inch results are rounded to two decimals and millimeter results to one, e.g. 8.5
            // inches becomes 215.9 millimeters.
            return (float)Math.Round(GraphicsUnitConverter.Convert(value, actual, expected), expected == GraphicsUnit.Inch ? 2 : 1);
        }
        object[] IMultiValueConverter.ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Returning the instance itself lets XAML use the converter inline as a markup extension.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }
    }
    public class ReportTypeToImageSourceConverter : MarkupExtension, IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // The bound value must be a ReportType, and the path picked by GetImageUri is resolved
            // to an image through ReportDesignerImageLoader.
            ReportType type = (ReportType)value;
            return ReportDesignerImageLoader.GetImageSource(GetImageUri(type));
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }
        /// <summary>
        /// Each of the three handled report types maps to its own wizard image path, and any other
        /// value throws.
        /// </summary>
        string GetImageUri(ReportType type) {
            switch(type) {
                case ReportType.Bound:
                    return "Wizard/DataboundReport";
                case ReportType.Label:
                    return "Wizard/labelReport";
                case ReportType.Blank:
                    return "Wizard/EmptyReport";
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
