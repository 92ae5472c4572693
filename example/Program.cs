/*
 * Console demo that runs one sample from each library in turn. It covers the helper functions, the
 * custom criteria functions once they are registered, the relative period picker on a live form,
 * and a register, login and delete round trip against the configured database.
 */
using System;
using System.Windows.Forms;
using ABLM.Trakker.Config;
using dataTierTrakker;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardWin.Native;
using DevExpress.Data.Filtering;
using lanriDor;

static class Program
{
    static void Main()
    {
        // 007: helpers.
        Console.WriteLine("convertirSHA1(\"hola\")              = " + TareasComunes.convertirSHA1("hola"));
        Console.WriteLine("importe_letra_pesos(1234.56, PESOS) = " + TareasComunes.importe_letra_pesos(1234.56, "PESOS"));
        Console.WriteLine("quitarOperadores(\"<= 100\")          = " + TareasComunes.quitarOperadores_en_Busqueda("<= 100"));
        Console.WriteLine("unikeID(\"INV\")                      = " + TareasComunes.unikeID("INV"));

        // 001: criteria functions, registered at start and found by name.
        FunctionOperatorEx.Register();
        DateTime date = new DateTime(2016, 5, 20, 13, 47, 31);
        // Looks the function up by the name that FunctionOperatorEx.GetFunctionName gives, which
        // is the enum member's own name.
        Console.WriteLine("GetQuarter(2016-05-20)              = " + CriteriaOperator.GetCustomFunction("GetQuarter").Evaluate(date));
        // Evaluate returns object, so the result must be cast to DateTime before the date format
        // can be applied.
        Console.WriteLine("GetDateMonthYear(2016-05-20)        = " + ((DateTime)CriteriaOperator.GetCustomFunction("GetDateMonthYear").Evaluate(date)).ToString("yyyy-MM-dd"));

        // 002: the period picker on a shown form, showing Month -3..0.
        using (Form form = new Form())
        {
            RelativeDateTimePeriodControl control = new RelativeDateTimePeriodControl(DateTimeInterval.Day, DateTimeInterval.Month);
            form.Controls.Add(control);
            form.Show();
            // Month -3 to Month 0 runs from the start of the month three months back up to the
            // start of the current month, which is excluded. For a current date in May, that is
            // February through April.
            control.Initialize(new DateTimePeriod {
                Start = new FlowDateTimePeriodLimit { Interval = DateTimeInterval.Month, Offset = -3 },
                End = new FlowDateTimePeriodLimit { Interval = DateTimeInterval.Month, Offset = 0 } }, "Last quarter");
            DateTimePeriod period = control.Period;
            Console.WriteLine("Period picker                       = {0} {1}..{2} {3}", period.Start.Interval, period.Start.Offset, period.End.Interval, period.End.Offset);
            form.Close();
        }

        // 005: data tier, against the database that App.config names.
        ConnectDB conn = new ConnectDB();
        string name = TareasComunes.unikeID("demo");
        new UsuarioAutentificado(name, conn) { Password = "Nopal#2024", Nombre = "Ana" }.registrarUsuario();
        // A second object built from only the name and password, so the login check does not use
        // the instance that did the registering.
        UsuarioAutentificado user = new UsuarioAutentificado(name, conn) { Password = "Nopal#2024" };
        Console.WriteLine("Login, right password               = " + user.CredencialesValidas());
        // The same password with the case of each letter swapped.
        Console.WriteLine("Login, wrong password               = " + new UsuarioAutentificado(name, conn) { Password = "nOPAL#2024" }.CredencialesValidas());
        user.eliminarUsuario();
    }
}
