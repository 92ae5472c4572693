/*
 * An immutable pairing of a paper kind with its size info and a localized display name, which
 * ToString returns for display.
 */
using System.Drawing.Printing;
using System.Resources;
using DevExpress.Data;
using DevExpress.Diagram.Core;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Office.Internal;
using DevExpress.Utils;
namespace DevExpress.Xpf.Diagram {
	public class PageSizeInfo : ImmutableObject {
		public PaperSizeInfo PaperSizeInfo { get; private set; }
		public PaperKind PaperKind { get; private set; }
		public string Name { get; private set; }
		public PageSizeInfo(PaperKind paperKind, PaperSizeInfo paperSizeInfo) {
			PaperSizeInfo = paperSizeInfo;
			PaperKind = paperKind;
			Name = GetName(paperKind);
		}
		/// <summary>
		/// Called once from the constructor through a newly created Office resource manager, so
		/// Name keeps the text looked up at construction.
		/// </summary>
		static string GetName(PaperKind paperKind) {
			ResourceManager manager = OfficeLocalizationHelper.CreateResourceManager(typeof(ResFinder));
			return OfficeLocalizationHelper.GetPaperKindString(manager, paperKind);
		}
		public override string ToString() {
			return Name;
		}
	}
}
