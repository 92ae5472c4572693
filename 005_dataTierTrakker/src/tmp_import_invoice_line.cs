/*
 * Holds one invoice line as plain properties with no database access; the getLines methods of
 * tmp_iso_invoice and tmp_po_invoice fill it from their query rows.
 */
using System;

namespace dataTierTrakker {
	public class tmp_import_invoice_line{
		public string linenumber { get; set; }
		public string cicode { get; set; }
		public string description { get; set; }
		public string spanish_description { get; set; }
		public string htsus { get; set; }
		public decimal ticket_qty { get; set; }
		public decimal price { get; set; }
		/// <summary>
		/// getLines sets this to ticket_qty times price, for example 3 × 2.50 = 7.50.
		/// </summary>
		public decimal extended_price { get; set; }
		public string um { get; set; }
		public string mf_ticket_num { get; set; }
		public string country_id { get; set; }
		public string certificate { get; set; }
		/// <summary>
		/// Null when the source column is empty.
		/// </summary>
		public DateTime? expiration_date { get; set; }
		public int id { get; set; }
		public string origin { get; set; }
		public long cicode_id { get; set; }
		public decimal balance_qty { get; set; }
		public string order_number { get; set; }
		public string manifest_number { get; set; }
		public decimal weight { get; set; }
		public bool selected { get; set; }
	}
}
