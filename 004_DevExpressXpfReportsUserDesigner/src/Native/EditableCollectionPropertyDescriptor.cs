/*
 * Wraps a property descriptor. Each read of Attributes adds a collection-editor marker and a
 * DisplayAttribute with AutoGenerateField set to false; everything else comes from the wrapped
 * descriptor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Editors.Native;
using DevExpress.Xpf.PropertyGrid;
using Attribute = System.Attribute;

namespace DevExpress.Xpf.Reports.UserDesigner.Native
{
    public class EditableCollectionPropertyDescriptor : DevExpress.Diagram.Core.Native.PropertyDescriptorWrapper
    {
        public EditableCollectionPropertyDescriptor(PropertyDescriptor baseDescriptor)
            : base(baseDescriptor, true) { }
        public override AttributeCollection Attributes
        {
            get { return GetAttributes(); }
        }
        protected AttributeCollection GetAttributes()
        {
            // A new collection is built on every read by merging the wrapped descriptor's
            // attributes with the two extra ones.
            return AttributeCollection.FromExisting(base.Attributes, new DevExpress.Diagram.Core.Native.UseCollectionEditorAttribute(),
                new DisplayAttribute() { AutoGenerateField = false});
        }
    }
}
