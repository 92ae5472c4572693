/*
 * View model for creating a report parameter: name, description, type, default value, visibility
 * and look-up settings. It reports per-property errors through IDataErrorInfo, and CanSave gates
 * saving on those errors and on the look-up tab's requirements. Save converts the fields into a
 * Parameter and adds it as a diagram item under the report root inside one transaction. Instances
 * come from Create, whose generated POCO subclass raises change notifications and calls
 * OnTypeChanged and OnMultiValueChanged when those properties change.
 */
using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.Xpf.Reports.UserDesigner.Native.PropertyConverters;
using DevExpress.Xpf.Reports.UserDesigner.Native.ReportExtensions;
using DevExpress.Xpf.Reports.UserDesigner.Native.ReportExtensions.DesignSite;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.Xpf.Reports.UserDesigner.Editors {
    [POCOViewModel]
    public class ParameterEditorViewModel : IDataErrorInfo {
        /// <summary>
        /// The constructor is protected; ViewModelSource creates the generated subclass that
        /// supplies notifications and the On…Changed callbacks.
        /// </summary>
        public static ParameterEditorViewModel Create(XtraReportDiagramItem rootDiagramItem) {
            return ViewModelSource.Create(() => new ParameterEditorViewModel(rootDiagramItem));
        }

        private readonly DesignerHost designerHost;
        private readonly XtraReportDiagramItem rootDiagramItem;
        private readonly LookUpSettingsViewModel lookUpSettings;

        protected ParameterEditorViewModel(XtraReportDiagramItem rootDiagramItem) {
            this.rootDiagramItem = rootDiagramItem;
            this.designerHost = rootDiagramItem.DesignerHost as DesignerHost;
            // The look-up settings are created before Type is assigned, because setting Type can
            // run OnTypeChanged, which clears LookUpSettings.LookUpValues.
            this.lookUpSettings = LookUpSettingsViewModel.Create(this);
            Type = typeof(int);
            Name = designerHost.CreateValidName(typeof(Parameter));
            // Capitalises only the first character, so a generated name such as "abc" gives the
            // description "Abc"; a one-character name is used unchanged.
            Description = Name.Length > 1 ? Char.ToUpper(Name[0]) + Name.Substring(1) : Name;
            // MultiValue is still false here, so the initial default is the single-value default
            // for int.
            DefaultValue = ParameterValueProcessor.GetDefaultValue(Type, MultiValue);
            ShowAtParametersPanel = true;
        }
        public virtual string Name { get; set; }
        public virtual string Description { get; set; }
        public virtual Type Type { get; set; }

        /// <summary>
        /// After a type change the old default and the static look-up values no longer match the
        /// type, so both are reset; a multi-value default becomes null rather than an empty array.
        /// </summary>
        protected void OnTypeChanged() {
            DefaultValue = ParameterValueProcessor.GetDefaultValue(Type, MultiValue, true);
            LookUpSettings.LookUpValues.Clear();
        }
        public virtual object DefaultValue { get; set; }
        public virtual object Value { get; set; }
        public virtual bool ShowAtParametersPanel { get; set; }
        public virtual bool StandardValuesSupported { get; set; }
        public virtual bool MultiValue { get; set; }
        /// <summary>
        /// Toggling multi-value resets only the default; existing look-up values are kept.
        /// </summary>
        protected void OnMultiValueChanged() {
            DefaultValue = ParameterValueProcessor.GetDefaultValue(Type, MultiValue, true);
        }
        /// <summary>
        /// Tab 0 describes a dynamic list taken from a data source, tab 1 a static list of values;
        /// CanSave and CreateParameter read it only when StandardValuesSupported is set.
        /// </summary>
        public virtual int SelectedTabIndex { get; set; }

        public XtraReportDiagramItem RootDiagramItem { get { return rootDiagramItem; } }

        public LookUpSettingsViewModel LookUpSettings {
            get { return lookUpSettings; }
        }
        #region IDataErrorInfo
        string IDataErrorInfo.Error { get { return null; } }
        string IDataErrorInfo.this[string columnName] { get { return GetError(columnName); } }
        #endregion

        /// <summary>
        /// The selection is restored after the new item is added, and the addition runs inside the
        /// transaction supplied by ExecuteWithSelectionRestore.
        /// </summary>
        public void Save() {
            var diagram = rootDiagramItem.Diagram;
            SelectionActions.ExecuteWithSelectionRestore(diagram, transaction => {
                var parameterItem = diagram.ItemFactory((IComponent)CreateParameter());
                AddRemoveActions.AddItem(transaction, parameterItem, rootDiagramItem);
            }, null);
        }
        /// <summary>
        /// Without standard values the look-up tabs are ignored. Tab 0 needs a data source plus
        /// non-empty value and display members, and tab 1 needs at least one static value. Any
        /// other tab index fails. Every case also requires the IDataErrorInfo check to pass.
        /// </summary>
        public bool CanSave() {
            bool isValid = false;
            if(!StandardValuesSupported) {
                isValid = true;
            } else if(SelectedTabIndex == 0) {
                isValid = LookUpSettings.DataSource != null
                    && !String.IsNullOrEmpty(LookUpSettings.ValueMember.With(x => x.Member))
                    && !String.IsNullOrEmpty(LookUpSettings.DisplayMember.With(x => x.Member));
            } else if(SelectedTabIndex == 1) {
                isValid = LookUpSettings.LookUpValues.Count > 0;
            }
            isValid = isValid && !((IDataErrorInfo)this).HasErrors(2);
            return isValid;
        }
        /// <summary>
        /// Name errors are the message of the exception thrown by the designer host's ValidateName.
        /// DefaultValue errors come from trial conversions. Other properties never report an error.
        /// </summary>
        string GetError(string columnName) {
            if(columnName == ExpressionHelper.GetPropertyName(() => Name)) {
                try {
                    designerHost.ValidateName(Name);
                    return null;
                } catch(Exception ex) {
                    return ex.Message;
                }
            } else if(columnName == ExpressionHelper.GetPropertyName(() => DefaultValue)) {
                if(MultiValue) {
                    try {
                        // Each element not already of Type must be convertible; for example, Type
                        // int with elements {"1", "x"} fails on "x" and returns that exception's
                        // message. A non-enumerable default reports nothing.
                        TypeConverter converter = TypeDescriptor.GetConverter(Type) ?? new TypeConverter();
                        var collection = DefaultValue as IEnumerable;
                        if(collection == null)
                            return null;
                        foreach(object obj in collection)
                            if(!Type.IsAssignableFrom(obj.GetType()))
                                converter.ConvertFrom(obj);
                    } catch(Exception ex) {
                        return ex.Message;
                    }
                    return null;
                } 
                // Only text is checked. Values already converted to the type by
                // ParameterValueConverter pass, and so does null.
                var str = DefaultValue as string;
                if(str == null)
                    return null;
                try {
                    TypeDescriptor.GetConverter(Type).ConvertFromString(str);
                    return null;
                } catch(Exception ex) {
                    return ex.Message;
                }
            } else {
                return null;
            }
        }

        /// <summary>
        /// Copies the fields into a new Parameter. DefaultValue is converted to the parameter's
        /// type, and a null default becomes the type's default value or an empty typed array.
        /// </summary>
        Parameter CreateParameter() {
            var parameter = new Parameter();
            parameter.Name = Name;
            parameter.Description = Description;
            parameter.Type = Type;
            parameter.Value = ParameterValueProcessor.ConverterValue(DefaultValue, Type, MultiValue);
            parameter.MultiValue = MultiValue;
            parameter.Visible = ShowAtParametersPanel;
            // Look-up settings are attached only when the parameter is both shown in the
            // parameters panel and has standard values.
            if(ShowAtParametersPanel && StandardValuesSupported) {
                switch(SelectedTabIndex) {
                    case 0:
                        DynamicListLookUpSettings dynamicLookUpSettings = new DynamicListLookUpSettings() {
                            DataSource = LookUpSettings.DataSource,
                            DataMember = LookUpSettings.DataMember.With(x => x.Member),
                            FilterString = LookUpSettings.FilterString
                        };
                        // These run after the initializer so the converter receives a settings
                        // object that already has its DataSource and DataMember.
                        dynamicLookUpSettings.ValueMember = GetMember(LookUpSettings.ValueMember, dynamicLookUpSettings);
                        dynamicLookUpSettings.DisplayMember = GetMember(LookUpSettings.DisplayMember, dynamicLookUpSettings);
                        parameter.LookUpSettings = dynamicLookUpSettings;
                        break;
                    case 1:
                        StaticListLookUpSettings staticLookUpSettings = new StaticListLookUpSettings();
                        staticLookUpSettings.LookUpValues.AddRange(LookUpSettings.LookUpValues);
                        parameter.LookUpSettings = staticLookUpSettings;
                        break;
                    default:
                        // Tab indexes other than 0 and 1 cannot be turned into look-up settings.
                        throw new NotSupportedException();
                }
            }
            return parameter;
        }
        /// <summary>
        /// Turns the designer's BindingData selection into the member string that
        /// DynamicListLookUpSettings stores, using the same converter that maps that field in the
        /// property grid.
        /// </summary>
        string GetMember(BindingData bindingData, DynamicListLookUpSettings settings) {
            DynamicListLookUpSettingsFieldPropertyConverter converter = new DynamicListLookUpSettingsFieldPropertyConverter();
            return (string)converter.ConvertBack(bindingData, settings);
        }
    }
}
