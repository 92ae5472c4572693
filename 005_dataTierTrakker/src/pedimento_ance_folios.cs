/*
 * Plain data holder for one pedimento with its ANCE initial and final references, an invoice and a
 * selected flag. It has no database code, and its constructor leaves every property at its
 * default.
 */
using System;
using lanriDor;
using ABLM.Trakker.Config;


namespace dataTierTrakker
{
    public class pedimento_ance_folios
    {
        public long id_pedimento { get; set; }
        public string pedimentoNo { get; set; }
        public DateTime pedimentoDate { get; set; }
        public string ance_initial_reference { get; set; }
        public string ance_final_reference { get; set; }
        public long invoice { get; set; }
        public bool selected { get; set; }

        public pedimento_ance_folios()
        {
        }

    }
}
