/*
 * Holds two read-only view models for wizard pages: one pairs a ReportLayout with a preview image
 * and a caption, the other holds font settings as WPF types ready for binding.
 */
using DevExpress.Data.XtraReports.Wizard;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Windows;

namespace DevExpress.Xpf.Reports.UserDesigner.ReportWizard.Pages.Common {
	public class ReportLayoutViewModel {
		public ReportLayout Layout { get; private set; }
		public ImageSource Image { get; private set; }
		public string DisplayName { get; private set; }
		public ReportLayoutViewModel(ReportLayout layout, ImageSource image, string displayName) {
			Layout = layout;
			Image = image;
			// A null or empty caption falls back to Layout.ToString(), so the layout value itself
			// becomes the displayed text.
			DisplayName = string.IsNullOrEmpty(displayName) ? Layout.ToString() : displayName;
		}
	}
	public class FontOptionsViewModel {
		public FontWeight FontWeight { get; private set; }
		public FontStyle FontStyle { get; private set; }
		public FontFamily FontFamily { get; private set; }
		public double FontSize { get; private set; }
		public Color FontColor { get; private set; }
		public FontOptionsViewModel(string fontName, Color color, double fontSize, FontStyle style, FontWeight weight) {
			// The font name is turned into a FontFamily here, while the other arguments are stored
			// as given.
			FontFamily = new FontFamily(fontName);
			FontColor = color;
			FontSize = fontSize;
			FontStyle = style;
			FontWeight = weight;
		}
	}
}
