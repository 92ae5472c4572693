using System;
using System.IO;

namespace lanriDor_Tools2._0
{
    /// <summary>
    /// The motherboard's serial, product name and version as this machine reports them, read from
    /// /sys/class/dmi/id. A value the machine does not report, or that cannot be read, is empty.
    /// </summary>
    public class MotherboardInfo
    {
        public static string SerialNumber
        {
            get { return leerDato("board_serial"); }
        }

        public static string Product
        {
            get { return leerDato("board_name"); }
        }

        public static string Version
        {
            get { return leerDato("board_version"); }
        }

        private static string leerDato(string archivo)
        {
            try
            {
                string ruta = Path.Combine("/sys/class/dmi/id", archivo);
                if (!File.Exists(ruta))
                    return string.Empty;
                return File.ReadAllText(ruta).Trim();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
