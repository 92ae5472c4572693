/*
 * Defines the argument objects for the routed events a DiagramControl raises. Each constructor
 * passes one of DiagramControl's static routed-event fields and the control as source to its base
 * class, then stores the remaining arguments, so each args class is tied to exactly one event.
 * Classes deriving from CancelRoutedEventArgs can be cancelled by handlers. Properties with public
 * or internal setters let a handler replace a value on the shared args object, while private
 * setters fix what the raiser reported. The drag-and-drop classes have no access modifier, so they
 * are internal to this assembly.
 */
namespace DevExpress.Xpf.Diagram {
    using System;
    using System.Windows;
    using DevExpress.Diagram.Core;
    using DevExpress.Diagram.Core.Native;
    using DevExpress.Xpf.Diagram.Native;
    using DevExpress.Xpf.Core;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;

    /// <summary>
    /// Carries nothing beyond the event identity and the source control, so a handler learns that
    /// the selection changed but has to ask the control for the new selection.
    /// </summary>
    public class DiagramSelectionChangedEventArgs : RoutedEventArgs {
        public DiagramSelectionChangedEventArgs(DiagramControl source)
            : base(DiagramControl.SelectionChangedEvent, source) {
        }
    }

    public class DiagramExceptionMessageEventArgs : RoutedEventArgs {
        public ExceptionMessageOrigin MessageOrigin { get; private set; }
        public Exception Exception { get; private set; }
        public string Message { get; set; }
        public ExceptionMessageAction MessageAction { get; set; }
        public MessageBoxImage MessageIcon { get; set; }
        /// <summary>
        /// Origin and Exception are fixed at construction, while Message, MessageAction and
        /// MessageIcon have public setters, so a handler may rewrite the text, the action or the
        /// MessageBoxImage icon on this same object.
        /// </summary>
        public DiagramExceptionMessageEventArgs(DiagramControl source, ExceptionMessageOrigin messageOrigin, Exception exception, string message, ExceptionMessageAction messageAction, MessageBoxImage messageIcon)
            : base(DiagramControl.ExceptionMessageEvent, source) {
            MessageOrigin = messageOrigin;
            Exception = exception;
            Message = message;
            MessageAction = messageAction;
            MessageIcon = messageIcon;
        }
    }
    /// <summary>
    /// Cancelable. Besides cancelling, a handler can change the dialog's filter, title and starting
    /// folder, or set DocumentSourceToOpen, through public setters on this object.
    /// </summary>
    public class DiagramShowingOpenDialogEventArgs : CancelRoutedEventArgs {
        public string Filter { get; set; }
        public string Title { get; set; }
        public string InitialDirectory { get; set; }
        public object DocumentSourceToOpen { get; set; }
        public DiagramShowingOpenDialogEventArgs(DiagramControl source, string filter, string title, string initialDirectory, object documentSourceToOpen)
            : base(DiagramControl.ShowingOpenDialogEvent, source) {
            Filter = filter;
            Title = title;
            InitialDirectory = initialDirectory;
            DocumentSourceToOpen = documentSourceToOpen;
        }
    }
    public class DiagramShowingSaveDialogEventArgs : CancelRoutedEventArgs {
        public string Filter { get; set; }
        public string Title { get; set; }
        public string InitialDirectory { get; set; }
        public string DefaultFileName { get; set; }
        public object DocumentSourceToSave { get; set; }
        /// <summary>
        /// Stored exactly as passed; nothing here checks it against the number of entries in
        /// Filter.
        /// </summary>
        public int FilterIndex { get; set; }

        public DiagramShowingSaveDialogEventArgs(DiagramControl source, string filter, string title, string initialDirectory, string defaultFileName, object documentSourceToSave, int filterIndex)
            : base(DiagramControl.ShowingSaveDialogEvent, source) {
            Filter = filter;
            Title = title;
            InitialDirectory = initialDirectory;
            DefaultFileName = defaultFileName;
            DocumentSourceToSave = documentSourceToSave;
            FilterIndex = filterIndex;
        }
    }
    /// <summary>
    /// DocumentSource is read-only to handlers and typed as object, so a handler must test what it
    /// actually holds before using it.
    /// </summary>
    public class DiagramCustomSaveDocumentEventArgs : RoutedEventArgs {
        public object DocumentSource { get; private set; }
        public DiagramCustomSaveDocumentEventArgs(DiagramControl source, object documentSource)
            : base(DiagramControl.CustomSaveDocumentEvent, source) {
            DocumentSource = documentSource;
        }
    }
    public class DiagramCustomLoadDocumentEventArgs : RoutedEventArgs {
        public object DocumentSource { get; private set; }
        public DiagramCustomLoadDocumentEventArgs(DiagramControl source, object documentSource)
            : base(DiagramControl.CustomLoadDocumentEvent, source) {
            DocumentSource = documentSource;
        }
    }
    public class DiagramDocumentLoadedEventArgs : RoutedEventArgs {
        /// <summary>
        /// Version is stored as the raiser passed it; this class neither parses nor checks it.
        /// </summary>
        public Version Version { get; private set; }
        public DiagramDocumentLoadedEventArgs(DiagramControl source, Version version)
            : base(DiagramControl.DocumentLoadedEvent, source) {
            Version = version;
        }
    }
    public class DiagramShowingEditorEventArgs : CancelRoutedEventArgs {
        public DiagramItem Item { get; private set; }
        public DiagramShowingEditorEventArgs(DiagramControl source, DiagramItem item)
            : base(DiagramControl.ShowingEditorEvent, source) {
            Item = item;
        }
    }
    public class DiagramClosedEditorEventArgs : RoutedEventArgs {
        public DiagramItem Item { get; private set; }
        public bool ValueChanged { get; private set; }
        public string OldValue { get; private set; }
        /// <summary>
        /// Only NewValue is settable. A handler that changes it leaves ValueChanged and OldValue as
        /// reported, so ValueChanged still describes the user's edit, not the handler's
        /// replacement.
        /// </summary>
        public string NewValue { get; set; }
        public DiagramClosedEditorEventArgs(DiagramControl source, DiagramItem item, bool valueChanged, string oldValue, string newValue)
            : base(DiagramControl.ClosedEditorEvent, source) {
            Item = item;
            ValueChanged = valueChanged;
            OldValue = oldValue;
            NewValue = newValue;
        }
    }
    /// <summary>
    /// Unlike the closed-editor args, every property here has a private setter, so handlers can
    /// only observe the old and new content and the ActionType.
    /// </summary>
    public class DiagramItemContentChangedEventArgs : RoutedEventArgs {
        public DiagramItem Item { get; private set; }
        public string OldValue { get; private set; }
        public string NewValue { get; private set; }
        public ActionType ActionType { get; private set; }
        public DiagramItemContentChangedEventArgs(DiagramControl source, DiagramItem item, string oldValue, string newValue, ActionType actionType)
            : base(DiagramControl.ItemContentChangedEvent, source) {
            Item = item;
            OldValue = oldValue;
            NewValue = newValue;
            ActionType = actionType;
        }
    }
    public class DiagramItemsChangedEventArgs : RoutedEventArgs {
        public DiagramItem Item { get; private set; }
        public ItemsChangedAction Action { get; private set; }
        public DiagramItemsChangedEventArgs(DiagramControl source, DiagramItem item, ItemsChangedAction action)
            : base(DiagramControl.ItemsChangedEvent, source) {
            Item = item;
            Action = action;
        }
    }
    public class DiagramItemInitializingEventArgs : RoutedEventArgs {
        public DiagramItem Item { get; private set; }
        public ItemUsage ItemUsage { get; private set; }
        public DiagramItemInitializingEventArgs(DiagramControl source, DiagramItem item, ItemUsage itemUsage)
            : base(DiagramControl.ItemInitializingEvent, source) {
            Item = item;
            ItemUsage = itemUsage;
        }
    }
    /// <summary>
    /// Item and Parent are both read-only, so a handler can veto the addition by cancelling but
    /// cannot redirect it to another parent through this object.
    /// </summary>
    public class DiagramAddingNewItemEventArgs : CancelRoutedEventArgs {
        public DiagramItem Item { get; private set; }
        public DiagramItem Parent { get; private set; }
        public DiagramAddingNewItemEventArgs(DiagramControl source, DiagramItem item, DiagramItem parent)
            : base(DiagramControl.AddingNewItemEvent, source) {
            Item = item;
            Parent = parent;
        }
    }

    public class DiagramDeletingItemsEventArgs : CancelRoutedEventArgs {
        public IList<DiagramItem> Items {
            get; private set;
        }

        public DiagramDeletingItemsEventArgs(DiagramControl source, IList<DiagramItem> items) :
            base(DiagramControl.DeletingItemsEvent, source) {
                // The list reference is stored, not copied, so the handler sees the same IList
                // instance the raiser holds, and any change made through it is visible to both.
                Items = items;
        }
    }
    /// <summary>
    /// Drag-start args. The source item, the point within it and the dragged items are fixed, while
    /// Data and AllowedEffects stay settable, so a handler can supply different drag data or
    /// replace the allowed move effects.
    /// </summary>
    class DiagramItemDragStartEventArgs : DiagramItemDragEventArgs {
        internal DiagramItem SourceItem { get; private set; }
        internal Point SourceItemPoint { get; private set; }
        internal ReadOnlyCollection<DiagramItem> DraggingItems { get; private set; }
        internal IDragDropData Data { get; set; }
        internal AllowedMoveEffects AllowedEffects { get; set; }
        public DiagramItemDragStartEventArgs(DiagramControl source, DiagramItem sourceItem, Point sourceItemPoint, ReadOnlyCollection<DiagramItem> draggingItems, IDragDropData data, AllowedMoveEffects allowedEffects) : base(DiagramControl.ItemDragStartEvent, source) {
            this.SourceItem = sourceItem;
            this.SourceItemPoint = sourceItemPoint;
            this.DraggingItems = draggingItems;
            this.Data = data;
            this.AllowedEffects = allowedEffects;
        }
    }
    class DiagramItemDragEnteringEventArgs : DiagramItemDragEventArgs {
        internal DiagramItem TargetItem { get; private set; }
        internal IDragDropData Data { get; private set; }
        /// <summary>
        /// Starts at the raiser's allowDrop argument, and a handler can overwrite it for the
        /// current TargetItem.
        /// </summary>
        internal bool AllowDrop { get; set; }
        public DiagramItemDragEnteringEventArgs(DiagramControl source, DiagramItem targetItem, IDragDropData data, bool allowDrop) : base(DiagramControl.ItemDragEnteringEvent, source) {
            this.TargetItem = targetItem;
            this.Data = data;
            this.AllowDrop = allowDrop;
        }
    }
    class DiagramItemDragEnteredEventArgs : DiagramItemDragEventArgs {
        internal DiagramItem TargetItem { get; private set; }
        /// <summary>
        /// Nullable, so a null Effect is a valid state that handlers must allow for.
        /// </summary>
        internal MoveEffect? Effect { get; private set; }
        internal IDragDropData Data { get; private set; }
        /// <summary>
        /// Cursor is the only settable member, so a handler can pick a different DiagramCursor
        /// while the drag is over TargetItem.
        /// </summary>
        internal DevExpress.Diagram.Core.Native.DiagramCursor Cursor { get; set; }
        public DiagramItemDragEnteredEventArgs(DiagramControl source, DiagramItem targetItem, MoveEffect? effect, IDragDropData data, DevExpress.Diagram.Core.Native.DiagramCursor cursor) : base(DiagramControl.ItemDragEnteredEvent, source) {
            this.TargetItem = targetItem;
            this.Effect = effect;
            this.Data = data;
            this.Cursor = cursor;
        }
    }
    class DiagramItemDragOverEventArgs : DiagramItemDragEventArgs {
        internal DiagramItem TargetItem { get; private set; }
        internal MoveEffect? Effect { get; private set; }
        internal IDragDropData Data { get; private set; }
        internal DevExpress.Diagram.Core.Native.DiagramCursor Cursor { get; set; }
        public DiagramItemDragOverEventArgs(DiagramControl source, DiagramItem targetItem, MoveEffect? effect, IDragDropData data, DevExpress.Diagram.Core.Native.DiagramCursor cursor) : base(DiagramControl.ItemDragOverEvent, source) {
            this.TargetItem = targetItem;
            this.Effect = effect;
            this.Data = data;
            this.Cursor = cursor;
        }
    }
    /// <summary>
    /// Carries only the target and the drag data; nothing here is settable.
    /// </summary>
    class DiagramItemDragLeaveEventArgs : DiagramItemDragEventArgs {
        internal DiagramItem TargetItem { get; private set; }
        internal IDragDropData Data { get; private set; }
        public DiagramItemDragLeaveEventArgs(DiagramControl source, DiagramItem targetItem, IDragDropData data) : base(DiagramControl.ItemDragLeaveEvent, source) {
            this.TargetItem = targetItem;
            this.Data = data;
        }
    }
    class DiagramItemDropEventArgs : DiagramItemDragEventArgs {
        internal DiagramItem TargetItem { get; private set; }
        internal IDragDropData Data { get; private set; }
        /// <summary>
        /// Held privately and exposed only through DefaultDrop, so handlers in the assembly can run
        /// the raiser's default drop step without seeing the delegate.
        /// </summary>
        readonly Action defaultDrop;
        public DiagramItemDropEventArgs(DiagramControl source, DiagramItem targetItem, IDragDropData data, Action defaultDrop) : base(DiagramControl.ItemDropEvent, source) {
            this.defaultDrop = defaultDrop;
            this.TargetItem = targetItem;
            this.Data = data;
        }
        /// <summary>
        /// Invokes the delegate given to the constructor, which must not be null, or this call
        /// throws NullReferenceException. A handler chooses whether to call it.
        /// </summary>
        internal void DefaultDrop() {
            this.defaultDrop();
        }
    }
}
