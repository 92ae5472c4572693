/*
 * Checks the text helpers of the three copies: hashing, amounts written out in Spanish words,
 * cleaning search text, key generation, the greeting for the hour, and naming the calling class or
 * method. Each theory picks one copy's method by name; some methods exist only in 007 and
 * CommonTask, so those theories skip "006". Franja gives the expected greeting for an hour, and
 * the greeting test accepts the band of the hour read just before or just after the call.
 */
extern alias lanri006;
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using lanriDor;
using Xunit;
using TC006 = lanri006::lanriDor.TareasComunes;

namespace Tests
{
    // Text jobs of the helper library: each copy is named "006" (TareasComunes of 006),
    // "007" (TareasComunes of 007) or "CT" (CommonTask of 007).
    public class HelpersTexto
    {
        [Theory]
        [InlineData("006")]
        [InlineData("007")]
        [InlineData("CT")]
        public void ConvertirSHA1_DaElBase64DelSha1(string copia)
        {
            // Any copy name other than "006" and "007" selects CommonTask. A null input throws
            // ArgumentNullException in every copy.
            Func<string, string> sha1 = copia == "006" ? TC006.convertirSHA1 : copia == "007" ? (Func<string, string>)TareasComunes.convertirSHA1 : CommonTask.convertirSHA1;
            Assert.Equal("mYALhdM4PjovtF630AZqSHmp2tA=", sha1("hola"));
            Assert.Throws<ArgumentNullException>(() => sha1(null));
        }

        [Theory]
        [InlineData("007")]
        [InlineData("CT")]
        public void ImporteLetraPesos_EscribeElImporte(string copia)
        {
            Func<double, string, string> letra = copia == "007" ? (Func<double, string, string>)TareasComunes.importe_letra_pesos : CommonTask.importe_letra_pesos;
            // The output format is "**", the words, the currency word, the cents as two digits
            // over 100, and a trailing space. A thousand is written "UN MIL", not "MIL".
            Assert.Equal("**UN MIL DOSCIENTOS TREINTA Y CUATRO PESOS 56/100 ", letra(1234.56, "PESOS"));
        }

        /// <summary>
        /// Word rules: 21 is "VEINTIUN", 100 alone is "CIEN", and amounts under 1 give "CERO". 0.07
        /// keeps a leading zero in the cents ("07"), 12.5 gives "50/100", and millions take the
        /// plural "MILLONES".
        /// </summary>
        [Theory]
        [InlineData(21, "**VEINTIUN PESOS 00/100 ")]
        [InlineData(100, "**CIEN PESOS 00/100 ")]
        [InlineData(1, "**UN PESOS 00/100 ")]
        [InlineData(0.07, "**CERO PESOS 07/100 ")]
        [InlineData(12.5, "**DOCE PESOS 50/100 ")]
        [InlineData(2000000, "**DOS MILLONES PESOS 00/100 ")]
        [InlineData(1001101, "**UN MILLON UN MIL CIENTO UN PESOS 00/100 ")]
        public void ImporteLetraPesos_ReglasDePalabrasYCentavos(double importe, string esperado)
        {
            Assert.Equal(esperado, TareasComunes.importe_letra_pesos(importe, "PESOS"));
            Assert.Equal(esperado, CommonTask.importe_letra_pesos(importe, "PESOS"));
        }

        [Theory]
        [InlineData(-1, "El numero debe ser positivo")]
        [InlineData(1000000000, "El numero es mayor de 999,999.99, no es posible convertirlo")]
        public void ImporteLetraPesos_FueraDeRangoLanzaExcepcion(double importe, string mensaje)
        {
            // Assert.Throws requires exactly System.Exception, not a subclass. The tested bounds
            // are -1 and 1,000,000,000.
            Assert.Equal(mensaje, Assert.Throws<Exception>(() => TareasComunes.importe_letra_pesos(importe, "PESOS")).Message);
            Assert.Equal(mensaje, Assert.Throws<Exception>(() => CommonTask.importe_letra_pesos(importe, "PESOS")).Message);
        }

        [Theory]
        [InlineData("006")]
        [InlineData("007")]
        [InlineData("CT")]
        public void QuitarOperadores_LimpiaElTextoDeBusqueda(string copia)
        {
            Func<string, string> limpiar = copia == "006" ? TC006.quitarOperadores_en_Busqueda : copia == "007" ? (Func<string, string>)TareasComunes.quitarOperadores_en_Busqueda : CommonTask.quitarOperadores_en_Busqueda;
            // The operator "<=" and the space after it are removed; text without operators stays
            // the same, and null gives "".
            Assert.Equal("100", limpiar("<= 100"));
            Assert.Equal("lamp base", limpiar("lamp base"));
            Assert.Equal("", limpiar(null));
        }

        [Theory]
        [InlineData("007")]
        [InlineData("CT")]
        public void UnikeID_DaLaClaveConSeisAOchoDigitos(string copia)
        {
            Func<string, string> id = copia == "007" ? (Func<string, string>)TareasComunes.unikeID : CommonTask.unikeID;
            // The key is the given prefix followed by 6 to 8 digits and nothing else.
            Assert.Matches(new Regex(@"^INV\d{6,8}$"), id("INV"));
        }

        /// <summary>
        /// Bands by hour: 0–11 morning, 12–16 afternoon, 17–19 evening, 20–23 late night. For
        /// example, hour 16 gives the afternoon text and hour 17 the evening text.
        /// </summary>
        static string Franja(int hora, bool espanol)
        {
            if (hora < 12) return espanol ? "buenos días" : "good morning";
            if (hora < 17) return espanol ? "buenas tardes" : "good afternoon";
            if (hora < 20) return espanol ? "buenas noches" : "good evening";
            return espanol ? "ops, buenas noches/madrugada, ya es muy tarde para trabajar" : "ooops, good night, it is very late now";
        }

        [Theory]
        [InlineData("006", null)]
        [InlineData("007", null)]
        [InlineData("CT", null)]
        [InlineData("007", "SPA")]
        [InlineData("CT", "SPA")]
        [InlineData("007", "ENG")]
        [InlineData("CT", "ENG")]
        public void Greetings_DaElSaludoDeLaHora(string copia, string idioma)
        {
            // The hour is read before and after the call, so a call that crosses an hour boundary
            // still matches one of the two bands.
            int antes = DateTime.Now.Hour;
            string saludo = idioma == null
                ? (copia == "006" ? TC006.greetings() : copia == "007" ? TareasComunes.greetings() : CommonTask.greetings())
                : (copia == "007" ? TareasComunes.greetings(idioma) : CommonTask.greetings(idioma));
            int despues = DateTime.Now.Hour;
            // Any code other than "SPA" gives the English text.
            bool espanol = idioma == "SPA";
            Assert.Contains(saludo, new[] { Franja(antes, espanol), Franja(despues, espanol) });
        }

        [Theory]
        [InlineData("006")]
        [InlineData("007")]
        [InlineData("CT")]
        public void GetClassName_DaElNombreDeLaClase(string copia)
        {
            // "006" needs its own InvoiceGral from the aliased assembly. Both types are expected
            // to give the same simple name.
            string nombre = copia == "006" ? TC006.getClassName(new lanri006::lanriDor.InvoiceGral())
                : copia == "007" ? TareasComunes.getClassName(new InvoiceGral()) : CommonTask.getClassName(new InvoiceGral());
            Assert.Equal("InvoiceGral", nombre);
        }

        /// <summary>
        /// NoInlining keeps a real MetodoLlamador stack frame, so getClassMetod sees it as the
        /// caller. If it were inlined, the frame would be GetClassMetod_DaElMetodoQueLlama.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string MetodoLlamador(string copia)
        {
            return copia == "006" ? TC006.getClassMetod(null) : copia == "007" ? TareasComunes.getClassMetod(null) : CommonTask.getClassMetod(null);
        }

        [Theory]
        [InlineData("006")]
        [InlineData("007")]
        [InlineData("CT")]
        public void GetClassMetod_DaElMetodoQueLlama(string copia)
        {
            Assert.Equal("MetodoLlamador", MetodoLlamador(copia));
        }
    }
}
