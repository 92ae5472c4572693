using System;
using lanriDor;

static class Program
{
    static void Main()
    {
        Console.WriteLine("convertirSHA1(\"hola\")              = " + TareasComunes.convertirSHA1("hola"));
        Console.WriteLine("importe_letra_pesos(1234.56, PESOS) = " + TareasComunes.importe_letra_pesos(1234.56, "PESOS"));
        Console.WriteLine("quitarOperadores(\"<= 100\")          = " + TareasComunes.quitarOperadores_en_Busqueda("<= 100"));
        Console.WriteLine("unikeID(\"INV\")                      = " + TareasComunes.unikeID("INV"));
    }
}
