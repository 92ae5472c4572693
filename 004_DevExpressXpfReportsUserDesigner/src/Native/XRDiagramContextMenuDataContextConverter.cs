/*
 * Turns the designer's diagram control into a new XRDiagramContextMenuItemsData for a context
 * menu's data context, and returns null for null input. The markup extension supplies a fresh
 * converter each time.
 */
using System;
using System.Globalization;
using System.Windows.Markup;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using System.Windows.Data;
using XRDiagramControl = DevExpress.Xpf.Reports.UserDesigner.XRDiagram.XRDiagramControl;

namespace DevExpress.Xpf.Reports.UserDesigner.Native
{
	public class ReportExplorerContextMenuDataContextConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
			{
				return null;
			}
			// Any other non-null type makes this cast throw.
			var xrDiagram = (XRDiagramControl)value;
			return new XRDiagramContextMenuItemsData(xrDiagram);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
	public class ReportExplorerContextMenuDataContextConverterExtension : MarkupExtension
	{
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return new ReportExplorerContextMenuDataContextConverter();
		}
	}
}
