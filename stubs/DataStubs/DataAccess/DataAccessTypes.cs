// Stand-in for the vendor data-access framework's types that 001's Common.Interfaces.cs names only
// as declarations (data sources, customization services, wait form); no member of them is called.
namespace DevExpress.DataAccess.Excel {
    public class ExcelDataSource { }
}
namespace DevExpress.DataAccess.Sql {
    public class SqlDataSource { }
}
namespace DevExpress.DataAccess.Native.Excel {
    public interface IExcelOptionsCustomizationService { }
}
namespace DevExpress.DataAccess.Wizard.Services {
    public interface IWaitFormActivator { }
}
