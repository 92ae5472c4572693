/*
 * Wraps a rotated printing shape for display in a shape picker, with a ShapeId as its display name
 * and an icon. Built from an existing ShapeBase, it only wraps that shape, so DisplayName stays at
 * its default and Icon is null. Built from a ShapeId, it creates the shape through ShapeFactory
 * and loads the matching sample image as a WPF image source. ToString returns the wrapped shape's
 * name.
 */
using System;
using System.IO;
using System.Linq;
using DevExpress.Images;
using DevExpress.XtraPrinting.Shape;
using DevExpress.XtraPrinting.Shape.Native;
using System.Drawing.Imaging;
using System.Drawing;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Diagram.ComponentUI;
using DevExpress.Xpf.Diagram.Serialization;
using DevExpress.Xpf.Diagram.Themes;
using DevExpress.Diagram.Core.Serializing;
using DevExpress.Diagram.Core.Native;
using DevExpress.Xpf.Diagram.ItemProvider;
using DevExpress.Utils;
using DevExpress.Diagram.Core;
using DevExpress.Xpf.Reports.UserDesigner.Editors;
using DevExpress.Xpf.Diagram.CoreNodes;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using DevExpress.Xpf.Reports.UserDesigner.ReportModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.Model;
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	public class WrappedRotatedShape {
		readonly ShapeId displayName;
		readonly RotatedShape rotatedShape;
		readonly ImageSource icon;
		public WrappedRotatedShape(ShapeBase shapeBase) {
			rotatedShape = new RotatedShape(shapeBase);
		}
		public WrappedRotatedShape(ShapeId shapeId) {
			displayName = shapeId;
			icon = GetIcon(shapeId);
			rotatedShape = ShapeFactory.Create(shapeId);
		}
		public ShapeId DisplayName {
			get { return displayName; }
		}
		public RotatedShape RotatedShape {
			get { return rotatedShape; }
		}
		public ImageSource Icon {
			get { return icon; }
		}
		public override string ToString() {
			return rotatedShape.Shape.ShapeName;
		}
		static ImageSource GetIcon(ShapeId shapeId) {
			// The icon is looked up by position, so the shape id must sit in ShapeNamesIds at the
			// same index as its picture in SampleImages.
			int index = ShapeFactory.ShapeNamesIds.ToList().IndexOf(shapeId);
			System.Drawing.Image image = ShapeFactory.SampleImages.Images[index];
			var bitmapImage = new BitmapImage();
			using(var stream = new MemoryStream()) {
				image.Save(stream, ImageFormat.Png);
				stream.Position = 0;
				bitmapImage.BeginInit();
				bitmapImage.StreamSource = stream; 
				// OnLoad decodes the whole PNG during EndInit, which lets the memory stream be
				// disposed when the using block ends.
				bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
				bitmapImage.EndInit();
			}
			return bitmapImage;
		}
	}
}
