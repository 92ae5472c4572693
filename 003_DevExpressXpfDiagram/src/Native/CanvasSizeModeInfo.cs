/*
 * Holds one shared descriptor for each canvas size mode (None, AutoSize, Fill), pairing the mode
 * with a localized name and description. The static constructor builds all three through Create,
 * which stores them in a dictionary keyed by mode. The static properties and Modes then read that
 * dictionary, so they can return only modes registered there.
 */
using System;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Localization;
using DevExpress.Mvvm.Native;
using DiagramStrings = DevExpress.Diagram.Core.Localization.DiagramControlStringId;
using System.Collections.Generic;
namespace DevExpress.Xpf.Diagram.Native {
	public sealed class CanvasSizeModeInfo {
		/// <summary>
		/// Keyed by mode and filled only by the static constructor, so its contents are fixed once
		/// the type is initialized.
		/// </summary>
		static readonly Dictionary<CanvasSizeMode, CanvasSizeModeInfo> modes = new Dictionary<CanvasSizeMode, CanvasSizeModeInfo>();
		/// <summary>
		/// These run on every read of Name and Description, so the text follows the localizer's
		/// current strings instead of being captured at construction.
		/// </summary>
		readonly Func<string> getName, getDescription;
		public static IEnumerable<CanvasSizeModeInfo> Modes { get { return modes.Values; } }
		public static CanvasSizeModeInfo AutoSize { get { return modes[CanvasSizeMode.AutoSize]; } }
		public static CanvasSizeModeInfo Fill { get { return modes[CanvasSizeMode.Fill]; } }
		public static CanvasSizeModeInfo None { get { return modes[CanvasSizeMode.None]; } }
		static CanvasSizeModeInfo() {
			Create(CanvasSizeMode.None, () => DiagramControlLocalizer.GetString(DiagramStrings.CanvasSizeModeNoneName),
				() => DiagramControlLocalizer.GetString(DiagramStrings.CanvasSizeModeNoneDescription));
			Create(CanvasSizeMode.AutoSize, () => DiagramControlLocalizer.GetString(DiagramStrings.CanvasSizeModeAutoSizeName),
				() => DiagramControlLocalizer.GetString(DiagramStrings.CanvasSizeModeAutoSizeDescription));
			Create(CanvasSizeMode.Fill, () => DiagramControlLocalizer.GetString(DiagramStrings.CanvasSizeModeFillName),
				() => DiagramControlLocalizer.GetString(DiagramStrings.CanvasSizeModeFillDescription));
		}
		static CanvasSizeModeInfo Create(CanvasSizeMode mode, Func<string> getName, Func<string> getDescription) {
			return modes.GetOrAdd(mode, () => new CanvasSizeModeInfo(mode, getName, getDescription));
		}
		public string Name { get { return getName(); } }
		public string Description { get { return getDescription(); } }
		public CanvasSizeMode Mode { get; private set; }
		private CanvasSizeModeInfo(CanvasSizeMode mode, Func<string> getName, Func<string> getDescription) {
			Mode = mode;
			this.getName = getName;
			this.getDescription = getDescription;
		}
		/// <summary>
		/// Returns the localized name, so lists bound to these descriptors show readable text.
		/// </summary>
		public override string ToString() {
			return Name;
		}
	}
}
