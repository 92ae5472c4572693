/*
 * Maps ship-to address rows between this object's properties and stored-procedure calls made
 * through an ABLM ConnectDB. Each data method rebuilds the same eight-parameter set from the
 * current properties. It hands myClass, the value from getClassMetod and those parameters to
 * definirComando, then either executes the command or fills a DataTable. When the object created
 * its own connection, it closes it after every call; a connection passed in stays open for the
 * caller. showResult loads the first returned row back into the properties, while getList turns
 * every row into a new object.
 */
using System;
using System.Data;
using System.ComponentModel;

namespace dataTierTrakker {
	public class TblShipToAddress : getConnectionParameter {
		public int id { get; set; }
		public decimal shipto_id { get; set; }
		public string address_one { get; set; }
		public string address_two { get; set; }
		public string address_three { get; set; }
		public string city { get; set; }
		public string state { get; set; }
		public string zip_code { get; set; }
		/// <summary>
		/// Set to true only by the constructor that receives a connection. Otherwise it stays
		/// false, so every data method closes myConn after its call.
		/// </summary>
		bool stay_connected;

		/// <summary>
		/// Creates its own ConnectDB, which each data method then closes after use because
		/// stay_connected stays false.
		/// </summary>
		public TblShipToAddress() {
			myClass = lanriDor.TareasComunes.getClassName(this);
			defaultValue();
			myConn = new ABLM.Trakker.Config.ConnectDB();
		}

		/// <summary>
		/// Shares the caller's connection across calls and never closes it, so closing it is the
		/// caller's job.
		/// </summary>
		public TblShipToAddress(ABLM.Trakker.Config.ConnectDB myConnection) {
			myClass = lanriDor.TareasComunes.getClassName(this);
			defaultValue();
			myConn = myConnection;
			stay_connected = true;
		}

		/// <summary>
		/// Assigns no connection at all; getList uses this constructor for the row objects it
		/// fills, so no extra ConnectDB is created per row.
		/// </summary>
		public TblShipToAddress(bool internalUse) {
			myClass = lanriDor.TareasComunes.getClassName(this);
			defaultValue();
		}

		/// <summary>
		/// All eight properties are sent on every call, whatever the operation, so each stored
		/// procedure receives the same parameter names. Clear stops parameters from an earlier call
		/// from piling up.
		/// </summary>
		void parametrosSQL() {
			myParameterSP.Clear();
			myParameterSP.Add("@p_id", id);
			myParameterSP.Add("@p_shipto_id", shipto_id);
			myParameterSP.Add("@p_address_one", address_one);
			myParameterSP.Add("@p_address_two", address_two);
			myParameterSP.Add("@p_address_three", address_three);
			myParameterSP.Add("@p_city", city);
			myParameterSP.Add("@p_state", state);
			myParameterSP.Add("@p_zip_code", zip_code);
		}

		/// <summary>
		/// saveData and Delete run identical steps; only the value placed in myMetod can tell their
		/// commands apart.
		/// </summary>
		public void saveData() {
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);

			parametrosSQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			myConn.ejecutarComando();
			if (!stay_connected) {
				myConn.cerrarConexion();
			}
		}

		public void Delete() {
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);

			parametrosSQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			myConn.ejecutarComando();
			if (!stay_connected) {
				myConn.cerrarConexion();
			}
		}

		public DataTable listarDX() {
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);

			parametrosSQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			DataTable result = myConn.llenarTabla();
			if (!stay_connected) {
				myConn.cerrarConexion();
			}
			return result;
		}

		/// <summary>
		/// Resets the six string properties to empty; id and shipto_id keep their values, which are
		/// 0 on a new object.
		/// </summary>
		public void defaultValue() {
			address_one = string.Empty;
			address_two = string.Empty;
			address_three = string.Empty;
			city = string.Empty;
			state = string.Empty;
			zip_code = string.Empty;
		}

		public DataTable showResult() {
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);

			parametrosSQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			DataTable result = myConn.llenarTabla();
			if (!stay_connected) {
				myConn.cerrarConexion();
			}

			// The connection may already be closed here because the DataTable holds the rows. Only
			// the first row is copied, and with no rows the properties keep their earlier values.
			// A DBNull id becomes "" through ToString, which Convert.ToInt32 rejects with a
			// FormatException.
			if (result.Rows.Count > 0) {
				id = Convert.ToInt32(result.Rows[0]["id"].ToString());
				shipto_id = Convert.ToDecimal(result.Rows[0]["shipto_id"].ToString());
				address_one = result.Rows[0]["address_one"].ToString();
				address_two = result.Rows[0]["address_two"].ToString();
				address_three = result.Rows[0]["address_three"].ToString();
				city = result.Rows[0]["city"].ToString();
				state = result.Rows[0]["state"].ToString();
				zip_code = result.Rows[0]["zip_code"].ToString();
			}

			return result;
		}
		public BindingList<TblShipToAddress> getList() {
			BindingList<TblShipToAddress> oSalida = new BindingList<TblShipToAddress>();
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);

			parametrosSQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			DataTable result = myConn.llenarTabla();
			if (!stay_connected) {
				myConn.cerrarConexion();
			}
			// Each row becomes a separate object, so editing one item in the returned list does
			// not change this instance.
			if (result.Rows.Count > 0) {
				for (int i = 0; i < result.Rows.Count; i++) {
					TblShipToAddress objResult = new TblShipToAddress(true);
					objResult.id = Convert.ToInt32(result.Rows[i]["id"].ToString());
					objResult.shipto_id = Convert.ToDecimal(result.Rows[i]["shipto_id"].ToString());
					objResult.address_one = result.Rows[i]["address_one"].ToString();
					objResult.address_two = result.Rows[i]["address_two"].ToString();
					objResult.address_three = result.Rows[i]["address_three"].ToString();
					objResult.city = result.Rows[i]["city"].ToString();
					objResult.state = result.Rows[i]["state"].ToString();
					objResult.zip_code = result.Rows[i]["zip_code"].ToString();
					oSalida.Add(objResult);
				}
			}
			// Every row has been copied into the list, so the table is released before returning.
			result.Dispose();
			return oSalida;
		}
	}
}
