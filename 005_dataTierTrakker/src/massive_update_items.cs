/*
 * Plain data holder with the same item fields as NewTable but no database access or change guards.
 * expiration_date is nullable here, whereas NewTable always holds a date and uses 1 January 1753
 * when none is set; selected has no counterpart in NewTable.
 */
using System;

namespace dataTierTrakker
{
    public class massive_update_items
    {
        public long id_cicode { get; set; }
        public string cicode { get; set; }
        public string description { get; set; }
        public string um { get; set; }
        public decimal price { get; set; }
        public int commodity_id { get; set; }
        public string country_id { get; set; }
        public string certificate { get; set; }
        public decimal tvc { get; set; }
        public decimal tvc_extended { get; set; }
        public decimal tvc_markup { get; set; }
        public decimal price_mxp { get; set; }
        public Nullable<DateTime> expiration_date { get; set; }
        public string spanish_description { get; set; }
        public decimal weight_lbs { get; set; }
        public decimal weight_kgs { get; set; }
        public string label { get; set; }
        public string reasons { get; set; }
        public string htsus { get; set; }
        public bool selected { get; set; }
    }
}
