/*
 * Declares an internal interface that extends IDiagramItem with corner radius, border thickness
 * and border brush. They are typed as WPF CornerRadius, Thickness and Brush, and the new modifier
 * hides any inherited members of the same names. Each carries XtraSerializableProperty so the
 * DevExpress serializer stores it.
 */
using DevExpress.Utils.Serializing;
using System.Windows.Media;
using System.Windows;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Commands;
using DevExpress.Diagram.Core.Native;
using DevExpress.Diagram.Core.Models;
using System.Linq.Expressions;
using DevExpress.Utils;
using DevExpress.Diagram.Core.Modules;
using System.IO.Packaging;
using System.Windows.Markup;

namespace DevExpress.Xpf.Diagram {
	interface IDiagramContentItem : IDiagramItem {
		[XtraSerializableProperty]
		new CornerRadius CornerRadius { get; set; }
		[XtraSerializableProperty]
		new Thickness BorderThickness { get; set; }
		[XtraSerializableProperty]
		new Brush BorderBrush { get; set; }
	}
}
