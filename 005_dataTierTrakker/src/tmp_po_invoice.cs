/*
 * Represents a purchase-order staging row and runs its stored procedures through a ConnectDB,
 * following the same pattern as tmp_iso_invoice. defaultValue sets myClass and clears the strings.
 * Each operation rebuilds the parameters and calls definirComando with myClass and the
 * getClassMetod value, and the connection is left open afterwards. consultar only returns the
 * table, while getLines maps purchase-order columns onto tmp_import_invoice_line objects, so both
 * invoice classes produce the same line type.
 */
using System;
using System.Data;
using System.ComponentModel;
using ABLM.Trakker.Config;

namespace dataTierTrakker {
	public class tmp_po_invoice : getConnectionParameter {
		public string ordertype { get; set; }
		public string ordernumber { get; set; }
		public string releasenumber { get; set; }
		public string revision { get; set; }
		public string orderdate { get; set; }
		public string revisiondate { get; set; }
		public string suppliername { get; set; }
		public string suppliernumber { get; set; }
		public string polinenumber { get; set; }
		public string partnumber { get; set; }
		public string itemdescription { get; set; }
		public string supplieritemnumber { get; set; }
		public string needbydate { get; set; }
		public decimal orderedquantity { get; set; }
		public string itemunitofmeasure { get; set; }
		public decimal remainingquantitydue { get; set; }
		public decimal unit_price { get; set; }
		public decimal unit_cost { get; set; }
		public string org_code { get; set; }
		public string makebuy { get; set; }
		public string vendor_title { get; set; }
		public string vendor_contact { get; set; }
		public string vendor_address_line1 { get; set; }
		public string vendor_address_line2 { get; set; }
		public string vendor_city { get; set; }
		public string vendor_state { get; set; }
		public string vendor_country { get; set; }
		public string vendor_email { get; set; }
		public string vendor_phone { get; set; }
		public string qty_rcv_tolerance { get; set; }
		public string rundate { get; set; }
		public string manifest_number { get; set; }
		public bool processed { get; set; }
		public string origin { get; set; }
		public long id { get; set; }
		/// <summary>
		/// Assigns no myConn; only the constructor taking a ConnectDB does.
		/// </summary>
		public tmp_po_invoice() {
			defaultValue();
		}
		public tmp_po_invoice(ConnectDB _myConn) {
			myConn = _myConn;
			defaultValue();
		}
		/// <summary>
		/// Sends id and every property except manifest_number and origin. Clear keeps parameters
		/// from an earlier call from being repeated.
		/// </summary>
		void parametrosSQL() {
			myParameterSP.Clear();
			myParameterSP.Add("@p_id", id);
			myParameterSP.Add("@p_ordertype", ordertype);
			myParameterSP.Add("@p_ordernumber", ordernumber);
			myParameterSP.Add("@p_releasenumber", releasenumber);
			myParameterSP.Add("@p_revision", revision);
			myParameterSP.Add("@p_orderdate", orderdate);
			myParameterSP.Add("@p_revisiondate", revisiondate);
			myParameterSP.Add("@p_suppliername", suppliername);
			myParameterSP.Add("@p_suppliernumber", suppliernumber);
			myParameterSP.Add("@p_polinenumber", polinenumber);
			myParameterSP.Add("@p_partnumber", partnumber);
			myParameterSP.Add("@p_itemdescription", itemdescription);
			myParameterSP.Add("@p_supplieritemnumber", supplieritemnumber);
			myParameterSP.Add("@p_needbydate", needbydate);
			myParameterSP.Add("@p_orderedquantity", orderedquantity);
			myParameterSP.Add("@p_itemunitofmeasure", itemunitofmeasure);
			myParameterSP.Add("@p_remainingquantitydue", remainingquantitydue);
			myParameterSP.Add("@p_unit_price", unit_price);
			myParameterSP.Add("@p_unit_cost", unit_cost);
			myParameterSP.Add("@p_org_code", org_code);
			myParameterSP.Add("@p_makebuy", makebuy);
			myParameterSP.Add("@p_vendor_title", vendor_title);
			myParameterSP.Add("@p_vendor_contact", vendor_contact);
			myParameterSP.Add("@p_vendor_address_line1", vendor_address_line1);
			myParameterSP.Add("@p_vendor_address_line2", vendor_address_line2);
			myParameterSP.Add("@p_vendor_city", vendor_city);
			myParameterSP.Add("@p_vendor_state", vendor_state);
			myParameterSP.Add("@p_vendor_country", vendor_country);
			myParameterSP.Add("@p_vendor_email", vendor_email);
			myParameterSP.Add("@p_vendor_phone", vendor_phone);
			myParameterSP.Add("@p_qty_rcv_tolerance", qty_rcv_tolerance);
			myParameterSP.Add("@p_rundate", rundate);
			myParameterSP.Add("@p_processed", processed);
		}
		/// <summary>
		/// registrar, procesar and eliminar run identical steps; only the value placed in myMetod
		/// differs between them.
		/// </summary>
		public void registrar() {
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);
			parametrosSQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			myConn.ejecutarComando();
		}
		public void procesar() {
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);
			parametrosSQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			myConn.ejecutarComando();
		}
		public void eliminar() {
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);
			parametrosSQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			myConn.ejecutarComando();
		}
		/// <summary>
		/// Also sets myClass, which the data methods need before definirComando. The decimal, bool
		/// and id properties are left untouched.
		/// </summary>
		public void defaultValue() {
			myClass = lanriDor.TareasComunes.getClassName(this);
			ordertype = string.Empty;
			ordernumber = string.Empty;
			releasenumber = string.Empty;
			revision = string.Empty;
			orderdate = string.Empty;
			revisiondate = string.Empty;
			suppliername = string.Empty;
			suppliernumber = string.Empty;
			polinenumber = string.Empty;
			partnumber = string.Empty;
			itemdescription = string.Empty;
			supplieritemnumber = string.Empty;
			needbydate = string.Empty;
			itemunitofmeasure = string.Empty;
			org_code = string.Empty;
			makebuy = string.Empty;
			vendor_title = string.Empty;
			vendor_contact = string.Empty;
			vendor_address_line1 = string.Empty;
			vendor_address_line2 = string.Empty;
			vendor_city = string.Empty;
			vendor_state = string.Empty;
			vendor_country = string.Empty;
			vendor_email = string.Empty;
			vendor_phone = string.Empty;
			qty_rcv_tolerance = string.Empty;
			rundate = string.Empty;
			manifest_number = string.Empty;
			origin = string.Empty;
		}
		/// <summary>
		/// Unlike tmp_iso_invoice.consultar, this copies nothing back into the properties.
		/// </summary>
		public DataTable consultar() {
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);
			parametrosSQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			return myConn.llenarTabla();
		}
		/// <summary>
		/// Each line carries this object's manifest_number and ordernumber rather than row values,
		/// so those properties must hold the wanted order before the call.
		/// </summary>
		public System.ComponentModel.BindingList<tmp_import_invoice_line> getLines() {
			BindingList<tmp_import_invoice_line> myOutput = new BindingList<tmp_import_invoice_line>() {
				AllowEdit = true
			};
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);
			parametrosSQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			DataTable result = myConn.llenarTabla();
			if (result.Rows.Count > 0) {
				foreach (DataRow row in result.Rows) {
					// Purchase-order columns are renamed into line fields: polinenumber becomes
					// linenumber, partnumber becomes cicode, itemdescription becomes description,
					// and orderedquantity becomes ticket_qty. price comes from a price column, not
					// from unit_price, and extended_price is orderedquantity times price, for
					// example 10 × 0.75 = 7.50. mf_ticket_num is left unset. An empty
					// expiration_date gives null, and an empty cicode_id gives 0.
					tmp_import_invoice_line line = new tmp_import_invoice_line() {
						linenumber = row["polinenumber"].ToString(),
						cicode = row["partnumber"].ToString(),
						description = row["itemdescription"].ToString(),
						spanish_description = row["spanish_description"].ToString(),
						htsus = row["htsus"].ToString(),
						ticket_qty = Convert.ToDecimal(row["orderedquantity"].ToString()),
						price = Convert.ToDecimal (row["price"].ToString()),
						extended_price = (Convert.ToDecimal(row["orderedquantity"].ToString()) * Convert.ToDecimal (row["price"].ToString())),
						um = row["um"].ToString(),
						country_id = row["country_id"].ToString(),
						certificate = row["certificate"].ToString(),
						manifest_number = manifest_number,
						order_number = ordernumber,
						origin = row["origin"].ToString(),
						weight = Convert.ToDecimal(row["weight"].ToString()),
						expiration_date = (row["expiration_date"].ToString() != "") ? Convert.ToDateTime(row["expiration_date"].ToString()) : default(DateTime?),
						cicode_id = (row["cicode_id"].ToString() != "") ? Convert.ToInt64(row["cicode_id"].ToString()) : 0
					};
					myOutput.Add(line);
					line = null;
				}
			}
			// Returns an empty list when no rows come back.
			return myOutput;
		}
	}
}
