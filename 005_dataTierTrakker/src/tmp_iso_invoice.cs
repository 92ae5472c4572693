/*
 * Represents an ISO invoice staging row and drives its stored procedures through a ConnectDB.
 * defaultValue sets myClass as well as clearing the strings, so both constructors run it before
 * any call can be made, but only the constructor taking a ConnectDB assigns myConn. Each operation
 * rebuilds the parameter set from the properties and sends it with myClass and the getClassMetod
 * value; nothing here closes the connection. consultar loads header fields from the first row,
 * getHeader queries with a filter placed in id, and getLines turns every returned row into a
 * tmp_import_invoice_line.
 */
using System;
using System.Data;
using System.ComponentModel;
using ABLM.Trakker.Config;




namespace dataTierTrakker {
	public class tmp_iso_invoice : getConnectionParameter {
		public string fromfacility { get; set; }
		public string tofacility { get; set; }
		public string status { get; set; }
		public string lpn { get; set; }
		public string mf_ticket_num { get; set; }
		public string cicode { get; set; }
		public string misc_part_number { get; set; }
		public short ticket_qty { get; set; }
		public string iso_indicator { get; set; }
		public decimal purchase_price { get; set; }
		public string ordernumber { get; set; }
		public string releaseorigin { get; set; }
		public string releasenumber { get; set; }
		public string releasetype { get; set; }
		public string linenumber { get; set; }
		public string creation_date { get; set; }
		public string manifest_number { get; set; }
		public string bill_of_lading_number { get; set; }
		public string trailer { get; set; }
		public string scac_code { get; set; }
		public string shipment_date { get; set; }
		public string last_update { get; set; }
		public short days_old { get; set; }
		public string description { get; set; }
		public string mfg_date { get; set; }
		public string Rundate { get; set; }
		public bool processed { get; set; }
		public string origin { get; set; }
		public long id { get; set; }

		/// <summary>
		/// Assigns no myConn, even though every data method calls through it.
		/// </summary>
		public tmp_iso_invoice() {
			defaultValue();
		}

		public tmp_iso_invoice(ConnectDB _myConn) {
			myConn = _myConn;
			defaultValue();

		}

		/// <summary>
		/// Sends id and every other property except origin, so origin can be read back by consultar
		/// but is never passed in. Clear stops parameters from an earlier call from piling up.
		/// </summary>
		void parametrosSQL() {
			myParameterSP.Clear();
			myParameterSP.Add("@p_id", id);
			myParameterSP.Add("@p_fromfacility", fromfacility);
			myParameterSP.Add("@p_tofacility", tofacility);
			myParameterSP.Add("@p_status", status);
			myParameterSP.Add("@p_lpn", lpn);
			myParameterSP.Add("@p_mf_ticket_num", mf_ticket_num);
			myParameterSP.Add("@p_cicode", cicode);
			myParameterSP.Add("@p_misc_part_number", misc_part_number);
			myParameterSP.Add("@p_ticket_qty", ticket_qty);
			myParameterSP.Add("@p_iso_indicator", iso_indicator);
			myParameterSP.Add("@p_purchase_price", purchase_price);
			myParameterSP.Add("@p_ordernumber", ordernumber);
			myParameterSP.Add("@p_releaseorigin", releaseorigin);
			myParameterSP.Add("@p_releasenumber", releasenumber);
			myParameterSP.Add("@p_releasetype", releasetype);
			myParameterSP.Add("@p_linenumber", linenumber);
			myParameterSP.Add("@p_creation_date", creation_date);
			myParameterSP.Add("@p_manifest_number", manifest_number);
			myParameterSP.Add("@p_bill_of_lading_number", bill_of_lading_number);
			myParameterSP.Add("@p_trailer", trailer);
			myParameterSP.Add("@p_scac_code", scac_code);
			myParameterSP.Add("@p_shipment_date", shipment_date);
			myParameterSP.Add("@p_last_update", last_update);
			myParameterSP.Add("@p_days_old", days_old);
			myParameterSP.Add("@p_description", description);
			myParameterSP.Add("@p_mfg_date", mfg_date);
			myParameterSP.Add("@p_Rundate", Rundate);
			myParameterSP.Add("@p_processed", processed);
		}
		/// <summary>
		/// registrar, procesar and eliminar run identical steps; only the value stored in myMetod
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
		/// Besides clearing the strings, this sets myClass, which every data method passes to
		/// definirComando. The numeric and bool properties keep their values.
		/// </summary>
		public void defaultValue() {
			myClass = lanriDor.TareasComunes.getClassName(this);
			fromfacility = string.Empty;
			tofacility = string.Empty;
			status = string.Empty;
			lpn = string.Empty;
			mf_ticket_num = string.Empty;
			cicode = string.Empty;
			misc_part_number = string.Empty;
			iso_indicator = string.Empty;
			ordernumber = string.Empty;
			releaseorigin = string.Empty;
			releasenumber = string.Empty;
			releasetype = string.Empty;
			linenumber = string.Empty;
			creation_date = string.Empty;
			manifest_number = string.Empty;
			bill_of_lading_number = string.Empty;
			trailer = string.Empty;
			scac_code = string.Empty;
			shipment_date = string.Empty;
			last_update = string.Empty;
			description = string.Empty;
			mfg_date = string.Empty;
			Rundate = string.Empty;
			origin = string.Empty;
		}
		public DataTable consultar() {
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);
			parametrosSQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			DataTable result = myConn.llenarTabla();
			// Only the first row is copied, and id and processed are not read back; with no rows
			// nothing changes. ticket_qty and days_old go through Convert.ToInt16, so text such as
			// "3.5", or a value above 32767, throws.
			if (result.Rows.Count > 0) {
				fromfacility = result.Rows[0]["fromfacility"].ToString();
				tofacility = result.Rows[0]["tofacility"].ToString();
				status = result.Rows[0]["status"].ToString();
				lpn = result.Rows[0]["lpn"].ToString();
				mf_ticket_num = result.Rows[0]["mf_ticket_num"].ToString();
				cicode = result.Rows[0]["cicode"].ToString();
				misc_part_number = result.Rows[0]["misc_part_number"].ToString();
				ticket_qty = Convert.ToInt16(result.Rows[0]["ticket_qty"].ToString());
				iso_indicator = result.Rows[0]["iso_indicator"].ToString();
				purchase_price = Convert.ToDecimal(result.Rows[0]["purchase_price"].ToString());
				ordernumber = result.Rows[0]["ordernumber"].ToString();
				releaseorigin = result.Rows[0]["releaseorigin"].ToString();
				releasenumber = result.Rows[0]["releasenumber"].ToString();
				releasetype = result.Rows[0]["releasetype"].ToString();
				linenumber = result.Rows[0]["linenumber"].ToString();
				creation_date = result.Rows[0]["creation_date"].ToString();
				manifest_number = result.Rows[0]["manifest_number"].ToString();
				bill_of_lading_number = result.Rows[0]["bill_of_lading_number"].ToString();
				trailer = result.Rows[0]["trailer"].ToString();
				scac_code = result.Rows[0]["scac_code"].ToString();
				shipment_date = result.Rows[0]["shipment_date"].ToString();
				last_update = result.Rows[0]["last_update"].ToString();
				days_old = Convert.ToInt16(result.Rows[0]["days_old"].ToString());
				description = result.Rows[0]["description"].ToString();
				mfg_date = result.Rows[0]["mfg_date"].ToString();
				Rundate = result.Rows[0]["Rundate"].ToString();
				origin = result.Rows[0]["origin"].ToString();


			}
			return result;
		}

		public DataTable getHeader(short applyFilter) {
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);
			// The short filter widens into id and stays there, so later calls on this object send
			// it too.
			id = applyFilter; 
			parametrosSQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			return myConn.llenarTabla();
		}

		/// <summary>
		/// Every line takes this object's current manifest_number rather than a row value, for
		/// example the one loaded earlier by consultar, so all lines in the list share it.
		/// </summary>
		public System.ComponentModel.BindingList<tmp_import_invoice_line> getLines() {
			System.ComponentModel.BindingList<tmp_import_invoice_line> myOutput = new BindingList<tmp_import_invoice_line>() {
				AllowEdit = true
			};
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);
			parametrosSQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			DataTable result = myConn.llenarTabla();
			if (result.Rows.Count > 0) {
				foreach (DataRow row in result.Rows) {
					// extended_price is recomputed from the row's ticket_qty and price, so "4" and
					// "1.25" give 5.00. Numeric columns are parsed under the current culture and
					// throw if they do not parse. An empty expiration_date gives null, and an
					// empty cicode_id gives 0.
					tmp_import_invoice_line line = new tmp_import_invoice_line() {
						linenumber = row["linenumber"].ToString(),
						cicode = row["cicode"].ToString(),
						description = row["description"].ToString(),
						spanish_description = row["spanish_description"].ToString(),
						htsus = row["htsus"].ToString(),
						mf_ticket_num = row["mf_ticket_num"].ToString(),
						ticket_qty = Convert.ToDecimal(row["ticket_qty"].ToString()),
						price = Convert.ToDecimal(row["price"].ToString()),
						extended_price = (Convert.ToDecimal(row["ticket_qty"].ToString()) * Convert.ToDecimal(row["price"].ToString())),
						um = row["um"].ToString(),
						country_id = row["country_id"].ToString(),
						certificate = row["certificate"].ToString(),
						manifest_number = manifest_number,
						origin = row["origin"].ToString(),
						weight = Convert.ToDecimal(row["weight"].ToString()),
						expiration_date = (row["expiration_date"].ToString() != "") ? Convert.ToDateTime(row["expiration_date"].ToString()) : default(DateTime?),
						cicode_id = (row["cicode_id"].ToString() != "") ? Convert.ToInt64(row["cicode_id"].ToString()) : 0
					};
					myOutput.Add(line);
					line = null;
				}
			}
			// Returns an empty list when the query gives no rows.
			return myOutput;
		}
	}
}
