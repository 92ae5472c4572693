/*
 * Builds a shared catalog of PropertyDescriptor instances for the XRDiagram items of the WPF
 * report designer. Each field either takes a WPF DependencyPropertyDescriptor and wraps it with a
 * selector lambda, or is one of several specialised descriptors. The selectors map a diagram item
 * to the object the inner descriptor is bound to: its LayoutProperties, the item itself, or its
 * XRObject. The fields hold no mutable state of their own. Static initialisation creates each
 * descriptor once per AppDomain, so every caller that refers to a field gets the same instance.
 */
using DevExpress.Xpf.Reports.UserDesigner.Native;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram.Layout;
using DevExpress.XtraCharts;
using DevExpress.Diagram.Core.Native;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram {
	/// <summary>
	/// A static holder made up only of readonly fields. Entries are grouped by the diagram item
	/// type they are created for, which is the type argument of Create or the component type given
	/// to FromProperty.
	/// </summary>
	public static class XRDiagramItemProperties {
		// XRDiagramRoot
		public static readonly PropertyDescriptor PaperKindProperty = ProxyPropertyDescriptor.Create<XRDiagramRoot>(DependencyPropertyDescriptor.FromProperty(RootLayoutProperties.PaperKindProperty, typeof(RootLayoutProperties)), x => x.LayoutProperties);
		/// <summary>
		/// Like the PaperKind entry above, the root page and snapping entries read dependency
		/// properties declared on RootLayoutProperties, not on XRDiagramRoot. Their selector hands
		/// the proxy x.LayoutProperties. Moving one of these properties onto the root item would
		/// mean changing both the FromProperty owner type and the selector.
		/// </summary>
		public static readonly PropertyDescriptor LandscapeProperty = ProxyPropertyDescriptor.Create<XRDiagramRoot>(DependencyPropertyDescriptor.FromProperty(RootLayoutProperties.LandscapeProperty, typeof(RootLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor PageMarginsFProperty = ProxyPropertyDescriptor.Create<XRDiagramRoot>(DependencyPropertyDescriptor.FromProperty(RootLayoutProperties.PageMarginFProperty, typeof(RootLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor PageProperty = ProxyPropertyDescriptor.Create<XRDiagramRoot>(DependencyPropertyDescriptor.FromProperty(RootLayoutProperties.PageProperty, typeof(RootLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor PageWidthProperty = ProxyPropertyDescriptor.Create<XRDiagramRoot>(DependencyPropertyDescriptor.FromProperty(RootLayoutProperties.PageWidthFProperty, typeof(RootLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor PageHeightProperty = ProxyPropertyDescriptor.Create<XRDiagramRoot>(DependencyPropertyDescriptor.FromProperty(RootLayoutProperties.PageHeightFProperty, typeof(RootLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor SnapToGridProperty = ProxyPropertyDescriptor.Create<XRDiagramRoot>(DependencyPropertyDescriptor.FromProperty(RootLayoutProperties.SnapToGridProperty, typeof(RootLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor SnappingModeProperty = ProxyPropertyDescriptor.Create<XRDiagramRoot>(DependencyPropertyDescriptor.FromProperty(RootLayoutProperties.SnappingModeProperty, typeof(RootLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor SnapGridSizeProperty = ProxyPropertyDescriptor.Create<XRDiagramRoot>(DependencyPropertyDescriptor.FromProperty(RootLayoutProperties.SnapGridSizeProperty, typeof(RootLayoutProperties)), x => x.LayoutProperties);

		/// <summary>
		/// The selector is the identity (x =&gt; x) because ReportUnitProperty is declared on
		/// XRDiagramRoot itself. It still goes through ProxyPropertyDescriptor.Create, so it has
		/// the same wrapper type as the layout-backed root entries above.
		/// </summary>
		public static readonly PropertyDescriptor ReportUnitProperty = ProxyPropertyDescriptor.Create<XRDiagramRoot>(DependencyPropertyDescriptor.FromProperty(XRDiagramRoot.ReportUnitProperty, typeof(XRDiagramRoot)), x => x);
		/// <summary>
		/// Created for XtraReportDiagramItem, so DisplayName is exposed on any item of that type,
		/// not only on the root.
		/// </summary>
		public static readonly PropertyDescriptor DisplayNameProperty = ProxyPropertyDescriptor.Create<XtraReportDiagramItem>(DependencyPropertyDescriptor.FromProperty(XtraReportDiagramItem.DisplayNameProperty, typeof(XtraReportDiagramItem)), x => x);
		/// <summary>
		/// BandHeight and BandHeightF are separate descriptors over two distinct dependency
		/// properties of BandLayoutProperties. Both are exposed, so changing one does not remove
		/// the other.
		/// </summary>
		public static readonly PropertyDescriptor BandHeightProperty = ProxyPropertyDescriptor.Create<BandDiagramItem>(DependencyPropertyDescriptor.FromProperty(BandLayoutProperties.BandHeightProperty, typeof(BandLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor BandHeightFProperty = ProxyPropertyDescriptor.Create<BandDiagramItem>(DependencyPropertyDescriptor.FromProperty(BandLayoutProperties.BandHeightFProperty, typeof(BandLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor LevelProperty = ProxyPropertyDescriptor.Create<BandDiagramItem>(DependencyPropertyDescriptor.FromProperty(BandLayoutProperties.LevelProperty, typeof(BandLayoutProperties)), x => x.LayoutProperties);
		/// <summary>
		/// Location and size entries use the interface IReportElementDiagramItem as the type
		/// argument. They therefore apply to any item implementing it, each resolved through that
		/// item's LayoutProperties.
		/// </summary>
		public static readonly PropertyDescriptor ControlLocationFProperty = ProxyPropertyDescriptor.Create<IReportElementDiagramItem>(DependencyPropertyDescriptor.FromProperty(ReportElementLayoutProperties.ControlLocationFProperty, typeof(ReportElementLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor ControlLocationProperty = ProxyPropertyDescriptor.Create<IReportElementDiagramItem>(DependencyPropertyDescriptor.FromProperty(ReportElementLayoutProperties.ControlLocationProperty, typeof(ReportElementLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor ControlSizeProperty = ProxyPropertyDescriptor.Create<IReportElementDiagramItem>(DependencyPropertyDescriptor.FromProperty(ReportElementLayoutProperties.ControlSizeProperty, typeof(ReportElementLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor ControlSizeFProperty = ProxyPropertyDescriptor.Create<IReportElementDiagramItem>(DependencyPropertyDescriptor.FromProperty(ReportElementLayoutProperties.ControlSizeFProperty, typeof(ReportElementLayoutProperties)), x => x.LayoutProperties);
		/// <summary>
		/// Cross-band entries exist only for XRCrossBandControlDiagramItem. Start and end points,
		/// the points' F variants, start and end bands, and widths all come from
		/// CrossBandControlLayoutProperties through the same LayoutProperties selector.
		/// </summary>
		public static readonly PropertyDescriptor StartPointProperty = ProxyPropertyDescriptor.Create<XRCrossBandControlDiagramItem>(DependencyPropertyDescriptor.FromProperty(CrossBandControlLayoutProperties.StartPointProperty, typeof(CrossBandControlLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor EndPointProperty = ProxyPropertyDescriptor.Create<XRCrossBandControlDiagramItem>(DependencyPropertyDescriptor.FromProperty(CrossBandControlLayoutProperties.EndPointProperty, typeof(CrossBandControlLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor StartPointFProperty = ProxyPropertyDescriptor.Create<XRCrossBandControlDiagramItem>(DependencyPropertyDescriptor.FromProperty(CrossBandControlLayoutProperties.StartPointFProperty, typeof(CrossBandControlLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor EndPointFProperty = ProxyPropertyDescriptor.Create<XRCrossBandControlDiagramItem>(DependencyPropertyDescriptor.FromProperty(CrossBandControlLayoutProperties.EndPointFProperty, typeof(CrossBandControlLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor StartBandProperty = ProxyPropertyDescriptor.Create<XRCrossBandControlDiagramItem>(DependencyPropertyDescriptor.FromProperty(CrossBandControlLayoutProperties.StartBandProperty, typeof(CrossBandControlLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor EndBandProperty = ProxyPropertyDescriptor.Create<XRCrossBandControlDiagramItem>(DependencyPropertyDescriptor.FromProperty(CrossBandControlLayoutProperties.EndBandProperty, typeof(CrossBandControlLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor WidthProperty = ProxyPropertyDescriptor.Create<XRCrossBandControlDiagramItem>(DependencyPropertyDescriptor.FromProperty(CrossBandControlLayoutProperties.WidthProperty, typeof(CrossBandControlLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor WidthFProperty = ProxyPropertyDescriptor.Create<XRCrossBandControlDiagramItem>(DependencyPropertyDescriptor.FromProperty(CrossBandControlLayoutProperties.WidthFProperty, typeof(CrossBandControlLayoutProperties)), x => x.LayoutProperties);
		/// <summary>
		/// From here to RtfProperty, plain DependencyPropertyDescriptor results are stored without
		/// a proxy or selector. The component they work on is the subreport, picture box or rich
		/// text item itself.
		/// </summary>
		public static readonly PropertyDescriptor ReportSourceProperty = DependencyPropertyDescriptor.FromProperty(XRSubreportDiagramItem.ReportSourceProperty, typeof(XRSubreportDiagramItem));
		public static readonly PropertyDescriptor ReportSourceUrlProperty = DependencyPropertyDescriptor.FromProperty(XRSubreportDiagramItem.ReportSourceUrlProperty, typeof(XRSubreportDiagramItem));
		public static readonly PropertyDescriptor ImageProperty = DependencyPropertyDescriptor.FromProperty(XRPictureBoxDiagramItem.ImageProperty, typeof(XRPictureBoxDiagramItem));
		public static readonly PropertyDescriptor ImageUrlProperty = DependencyPropertyDescriptor.FromProperty(XRPictureBoxDiagramItem.ImageUrlProperty, typeof(XRPictureBoxDiagramItem));
		public static readonly PropertyDescriptor RtfProperty = DependencyPropertyDescriptor.FromProperty(XRRichTextDiagramItem.RtfProperty, typeof(XRRichTextDiagramItem));
		/// <summary>
		/// Weight comes from the base DiagramItem class with an identity selector. Like
		/// DisplayName, it is not limited to report-specific item types.
		/// </summary>
		public static readonly PropertyDescriptor WeightProperty = ProxyPropertyDescriptor.Create<DiagramItem>(DependencyPropertyDescriptor.FromProperty(DiagramItem.WeightProperty, typeof(DiagramItem)), x => x);
		/// <summary>
		/// Row height and cell width (two lines below) are unproxied descriptors on the table row
		/// and table cell item types. They follow the same pattern as the subreport and picture
		/// entries.
		/// </summary>
		public static readonly PropertyDescriptor RowHeightFProperty = DependencyPropertyDescriptor.FromProperty(XRTableRowDiagramItem.RowHeightFProperty, typeof(XRTableRowDiagramItem));

		public static readonly PropertyDescriptor CellWidthFProperty = DependencyPropertyDescriptor.FromProperty(XRTableCellDiagramItem.CellWidthFProperty, typeof(XRTableCellDiagramItem));

		/// <summary>
		/// Anchoring is declared on ReportElementLayoutProperties and reached through
		/// LayoutProperties, the same route as ControlLocation and ControlSize.
		/// </summary>
		public static readonly PropertyDescriptor AnchorVerticalProperty = ProxyPropertyDescriptor.Create<IReportElementDiagramItem>(DependencyPropertyDescriptor.FromProperty(ReportElementLayoutProperties.AnchorVerticalProperty, typeof(ReportElementLayoutProperties)), x => x.LayoutProperties);
		public static readonly PropertyDescriptor AnchorHorizontalProperty = ProxyPropertyDescriptor.Create<IReportElementDiagramItem>(DependencyPropertyDescriptor.FromProperty(ReportElementLayoutProperties.AnchorHorizontalProperty, typeof(ReportElementLayoutProperties)), x => x.LayoutProperties);
		/// <summary>
		/// Unlike the layout entries, the selector here returns x.XRObject, the underlying report
		/// control. The inner descriptor is a CLR property descriptor for XRShape.Shape, built from
		/// an expression tree and then wrapped in EditableShapePropertyDescriptor before proxying.
		/// </summary>
		public static readonly PropertyDescriptor ShapeProperty = ProxyPropertyDescriptor.Create<XRShapeDiagramItem>(new EditableShapePropertyDescriptor(DevExpress.Mvvm.Native.ExpressionHelper.GetProperty<XRShape, DevExpress.XtraPrinting.Shape.ShapeBase>(x => x.Shape)), x => x.XRObject);
		/// <summary>
		/// Angle uses the same XRObject route as ShapeProperty, but the XRShape.Angle descriptor
		/// from ExpressionHelper is passed to the proxy directly, with no extra wrapper.
		/// </summary>
		public static readonly PropertyDescriptor AngleProperty = ProxyPropertyDescriptor.Create<XRShapeDiagramItem>(DevExpress.Mvvm.Native.ExpressionHelper.GetProperty<XRShape, int>(x => x.Angle), x => x.XRObject);
		/// <summary>
		/// This is not built with ProxyPropertyDescriptor.Create. SeriesViewPropertyDescriptor is
		/// constructed with the SeriesBase.View descriptor and a ChartSeriesBaseDiagramItem
		/// selector returning XRObject. The descriptor comes from PropertyDescriptorHelper, not
		/// ExpressionHelper.
		/// </summary>
		public static readonly PropertyDescriptor SeriesViewProperty = new SeriesViewPropertyDescriptor(PropertyDescriptorHelper.GetProperty<SeriesBase, SeriesViewBase>(x => x.View), (ChartSeriesBaseDiagramItem x) => x.XRObject);
		/// <summary>
		/// The field name has no Property suffix, unlike its neighbours. The constructor receives
		/// only the XRChart.SeriesDataMember descriptor, with no selector argument.
		/// </summary>
		public static readonly PropertyDescriptor SeriesDataMember = new SeriesDataMemberPropertyDescriptor(PropertyDescriptorHelper.GetProperty<XRChart, string>(x => x.SeriesDataMember));
		/// <summary>
		/// This is constructed with no arguments. Unlike the entries above, it is not given any
		/// property descriptor or selector by this class.
		/// </summary>
		public static readonly PropertyDescriptor SeriesVisibleProperty = new SeriesBaseVisiblePropertyDescriptor();

		/// <summary>
		/// Each EffectiveValuePropertyDescriptor pairs an XRControl property getter with the
		/// matching GetEffective method. Both lambdas must name the same attribute, for example
		/// BackColor with GetEffectiveBackColor. The appearance entries down to TextAlignment
		/// follow this same pattern.
		/// </summary>
		public static readonly PropertyDescriptor BackColorProperty = EffectiveValuePropertyDescriptor<XRControl>.Create(x => x.BackColor, x => x.GetEffectiveBackColor());
		public static readonly PropertyDescriptor BorderColorProperty = EffectiveValuePropertyDescriptor<XRControl>.Create(x => x.BorderColor, x => x.GetEffectiveBorderColor());
		public static readonly PropertyDescriptor BordersProperty = EffectiveValuePropertyDescriptor<XRControl>.Create(x => x.Borders, x => x.GetEffectiveBorders());
		public static readonly PropertyDescriptor BorderDashStyleProperty = EffectiveValuePropertyDescriptor<XRControl>.Create(x => x.BorderDashStyle, x => x.GetEffectiveBorderDashStyle());
		public static readonly PropertyDescriptor BorderWidthProperty = EffectiveValuePropertyDescriptor<XRControl>.Create(x => x.BorderWidth, x => x.GetEffectiveBorderWidth());

		/// <summary>
		/// Font and ForeColor are paired the same way, x.Font with GetEffectiveFont and x.ForeColor
		/// with GetEffectiveForeColor.
		/// </summary>
		public static readonly PropertyDescriptor FontProperty = EffectiveValuePropertyDescriptor<XRControl>.Create(x => x.Font, x => x.GetEffectiveFont());
		public static readonly PropertyDescriptor ForeColorProperty = EffectiveValuePropertyDescriptor<XRControl>.Create(x => x.ForeColor, x => x.GetEffectiveForeColor());

		/// <summary>
		/// Padding and TextAlignment complete the effective-value group. A new appearance property
		/// would be added here with its own getter and GetEffective pair.
		/// </summary>
		public static readonly PropertyDescriptor PaddingProperty = EffectiveValuePropertyDescriptor<XRControl>.Create(x => x.Padding, x => x.GetEffectivePadding());
		public static readonly PropertyDescriptor TextAlignmentProperty = EffectiveValuePropertyDescriptor<XRControl>.Create(x => x.TextAlignment, x => x.GetEffectiveTextAlignment());

		/// <summary>
		/// This is constructed with no arguments, like SeriesVisibleProperty, so nothing in this
		/// class sets which component it applies to.
		/// </summary>
		public static readonly PropertyDescriptor SparklineViewProperty = new SparklineViewPropertyDescriptor();
	}
}
