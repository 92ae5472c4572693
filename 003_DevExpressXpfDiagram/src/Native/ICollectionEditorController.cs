/*
 * Contract for driving a collection editor. Items are added, inserted, moved and removed by index
 * and read back as IMultiModel entries. Edits end with Commit or RollBack, and the transaction
 * behind them is exposed by GetEditorTransaction.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Diagram.Core.Native;
using DevExpress.Diagram.Core.Models;
using DevExpress.Diagram.Core.Commands;
using DevExpress.Utils;
namespace DevExpress.Xpf.Diagram.Native {
	public interface ICollectionEditorController {
		void Add(object item);
		void Move(int firstIndex, bool moveDown);
		void RemoveAt(int index);
		IEnumerable<IMultiModel> GetCollectionEditorItems();
		/// <summary>
		/// The action receives item indexes that match the predicate. By default they are visited
		/// in reverse order, and every match is visited unless breakOnFirstItemFound is true.
		/// </summary>
		void DoWithEditorItems(Action<int> action, Predicate<IMultiModel> predicate, bool doInReverseOrder = true, bool breakOnFirstItemFound = false);
		void Commit();
		void RollBack();
		void InitializeModel();
		ITransaction GetEditorTransaction();
		int GeNextEditorItemIndex(int firstIndex, bool getHigherIndex);
		void Insert(int index, object item);
	}
}
