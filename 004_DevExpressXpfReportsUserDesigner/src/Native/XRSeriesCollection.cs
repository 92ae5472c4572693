/*
 * Presents a report chart's Series as an IList<Series> for editing in the designer. While not
 * blocked, inserts and removals go to the chart. They call the freeze callback when the first
 * visible series arrives and the unfreeze callback when the last visible one leaves, then
 * re-initialize the chart with BeginInit and EndInit. While blocked, they leave the chart alone
 * and only adjust a counter, which Count reports in place of the auto-created series.
 */
using System;
using System.Collections;
using System.Linq;
using DevExpress.Charts.Native;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Design;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	public class XRSeriesCollection : IList<Series> {
		readonly XRChart chart;
		readonly Action freezeDiagram;
		readonly Action unfreezeDiagram;
		bool isBlocked;
		int addedBlockedElementCount;
		public XRSeriesCollection(XRChart chart, Action freezeDiagram, Action unfreezeDiagram) {
			this.chart = chart;
			this.freezeDiagram = freezeDiagram;
			this.unfreezeDiagram = unfreezeDiagram;
		}
		public bool IsBlocked { 
			get { return isBlocked; }
			set {
				isBlocked = value;
				// Blocking starts the counter at the number of auto-created series, so Count is
				// unchanged at first. With 3 series, 2 of them auto-created, Count is 1 + 2 = 3,
				// and a blocked Add makes it 4 while the chart still holds 3. Unblocking sets the
				// counter to -1, and Count no longer reads it.
				addedBlockedElementCount = value ? chart.Series.Cast<Series>().Where(x => x.IsAutoCreated).Count() : -1;
			} 
		}
		Series IList<Series>.this[int index] {
			get { return chart.Series[index]; }
			set { throw new NotSupportedException(); }
		}
		int ICollection<Series>.Count {
			get {
				if (!IsBlocked)
					return chart.Series.Count;
				return chart.Series.Cast<Series>().Where(x => !x.IsAutoCreated).Count() + addedBlockedElementCount;
			}
		}
		bool ICollection<Series>.IsReadOnly { get { return chart.Series.IsReadOnly; } }
		void ICollection<Series>.Add(Series item) {
			InsertCore(chart.Series.Count, item);
		}
		void ICollection<Series>.Clear() {
			chart.Series.Clear();
		}
		bool ICollection<Series>.Contains(Series item) {
			return chart.Series.Contains(item);
		}
		void ICollection<Series>.CopyTo(Series[] array, int arrayIndex) {
			// Copies as many items as the chart holds, which can differ from Count while the
			// collection is blocked.
			int count = chart.Series.Count;
			for (int i = 0; i < count; i++)
				array[arrayIndex + i] = ((IList<Series>)this)[i];
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return chart.Series.GetEnumerator();
		}
		IEnumerator<Series> IEnumerable<Series>.GetEnumerator() {
			return chart.Series.Cast<Series>().GetEnumerator();
		}
		int IList<Series>.IndexOf(Series item) {
			return chart.Series.IndexOf(item);
		}
		void IList<Series>.Insert(int index, Series item) {
			InsertCore(index, item);
			if (IsBlocked)
				chart.Series.Contains(item);
		}
		bool ICollection<Series>.Remove(Series item) {
			RemoveCore(item);
			// Reports success even when the item was not in the chart or the collection is
			// blocked.
			return true;
		}
		void IList<Series>.RemoveAt(int index) {
			RemoveCore(chart.Series[index]);
		}
		void InsertCore(int index, Series item) {
			if (IsBlocked) {
				addedBlockedElementCount++;
				return;
			}
			if (chart.Series.Count(x => x.Visible) == 0 && item.Visible)
				freezeDiagram();
			ChartDesignHelper.InitializeDefaultGanttScaleType(item);
			chart.Series.Insert(index, item);
			UpdateChart();
		}
		void RemoveCore(Series item) {
			if (IsBlocked) {
				addedBlockedElementCount--;
				return;
			}
			chart.Series.Remove(item);
			if (chart.Series.Count(x => x.Visible) == 0 && item.Visible)
				unfreezeDiagram();
			UpdateChart();
		}
		void UpdateChart()
		{
			chart.BeginInit();
			chart.EndInit();
		}
	}
}
