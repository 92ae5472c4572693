/*
 * Wraps unit-of-measure records for stored-procedure calls on a ConnectDB supplied by the caller,
 * who owns it, since no method here closes it. Every operation sends the same four parameters
 * built from the properties. consultar copies the first returned row back into them.
 */
using System;
using System.Data;
using ABLM.Trakker.Config;


namespace dataTierTrakker {
	public class UnitMeasure:getConnectionParameter {
		public short ID { get; set; }
		public string id_um { get; set; }
		public string unit_measure { get; set; }
		public bool active { get; set; }

		/// <summary>
		/// The string parameter named ID fills id_um; the short property ID stays 0.
		/// </summary>
		public UnitMeasure(string ID , ConnectDB _MiConexion) {
			id_um = ID;
			unit_measure = string.Empty;
			myClass = lanriDor.TareasComunes.getClassName(this);
			myConn = _MiConexion;
		}

		public UnitMeasure(ConnectDB _MiConexion) {
			myClass = lanriDor.TareasComunes.getClassName(this);
			myConn = _MiConexion;
			id_um = string.Empty;
			unit_measure = string.Empty;
		}

		public void registrar() {
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);
			parametrosMySQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			myConn.ejecutarComando();
		}

		/// <summary>
		/// With no rows the properties are left unchanged. active goes through Convert.ToBoolean,
		/// which accepts "True" or "False" in any case but throws a FormatException on text such as
		/// "1".
		/// </summary>
		public void consultar() {

			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);
			parametrosMySQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			DataTable result = myConn.llenarTabla();
			if (result.Rows.Count > 0) {
				ID = Convert.ToInt16(result.Rows[0]["ID"].ToString());
				id_um = result.Rows[0]["id_um"].ToString();
				unit_measure = result.Rows[0]["unit_measure"].ToString();
				active = Convert.ToBoolean(result.Rows[0]["active"].ToString());
			}

		}

		public void eliminar() {
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);
			parametrosMySQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			myConn.ejecutarComando();
		}

		public void Estatus() {
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);
			parametrosMySQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			myConn.ejecutarComando();
		}

		/// <summary>
		/// Unlike consultar, this returns the table without copying anything into the properties.
		/// </summary>
		public DataTable listarDX() {
			myMetod = lanriDor.TareasComunes.getClassMetod(myClass);
			parametrosMySQL();
			myConn.definirComando(myClass, myMetod, myParameterSP);
			return myConn.llenarTabla();
		}


		void parametrosMySQL() {
			myParameterSP.Clear();
			myParameterSP.Add("@p_ID", ID);
			myParameterSP.Add("@p_id_um", id_um);
			myParameterSP.Add("@p_unit_measure", unit_measure);
			myParameterSP.Add("@p_active", active);
		}
	}
}
