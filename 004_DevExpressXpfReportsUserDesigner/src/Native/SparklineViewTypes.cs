/*
 * Supplies a list of sparkline views for use as a XAML item source, one per SparklineViewType
 * value, each made by SparklineViewBase.CreateView. Every ProvideValue call builds new view
 * instances.
 */
using System.Linq;
using DevExpress.Sparkline;
using System;
using DevExpress.Xpf.Charts;
using DevExpress.Utils;
using DevExpress.XtraSparkline;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Diagram.ComponentUI;
using DevExpress.Xpf.Core.DataSources.Native;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Reports.UserDesigner.Editors;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Design.Wizard;
using System.Runtime.CompilerServices;
using System.Windows.Markup;
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	public class SparklineViewTypes : MarkupExtension {
		public override object ProvideValue(IServiceProvider serviceProvider) {
			return Enum.GetValues(typeof(SparklineViewType)).Cast<SparklineViewType>().Select(x => SparklineViewBase.CreateView(x)).ToList();
		}
	}
}
