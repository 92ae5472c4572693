/*
 * Extends the standard designer host and service container contracts with two component name
 * validation methods.
 */
namespace DevExpress.Xpf.Reports.UserDesigner.Native.ReportExtensions {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;

    public interface IReportDesignerHost : IDesignerHost, IServiceContainer, IServiceProvider {
        void ValidateName(string name);
        bool IsValidName(IComponent component, string name);
    }
}
