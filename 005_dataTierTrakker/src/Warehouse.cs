/*
 * Loads a warehouse record through the shared connection. consultar sends the current ID_Warehouse
 * and WarehouseVar as two named parameters and runs the command as a table query. It then copies
 * the first returned row back into those same properties. The parameter dictionary is cleared and
 * refilled on each call, so callers set the key values before calling consultar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ABLM.Trakker.Config;
using lanriDor;
namespace dataTierTrakker
{
	public class Warehouse : getConnectionParameter
	{
		public long ID_Warehouse
		{
			get
			{
				return this._ID_Warehouse;
			}
			set
			{
				if (this._ID_Warehouse != value)
				{
					this._ID_Warehouse = value;
				}
			}
		}
		public string WarehouseVar
		{
			get
			{
				return this._WarehouseVar;
			}
			set
			{
				if (this._WarehouseVar != value)
				{
					this._WarehouseVar = value;
				}
			}
		}
		public Warehouse(ConnectDB _myConn)
		{
			this.myParameterSP = new SortedDictionary<string, object>();
			this.myClass = TareasComunes.getClassName(this);
			this.myConn = _myConn;
		}
		public DataTable consultar()
		{
			this.myMetod = TareasComunes.getClassMetod(this.myClass);
			this.parametrosMySQL();
			this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
			DataTable dataTable = this.myConn.llenarTabla();
			// With no rows, both properties keep the values that were sent. With several rows,
			// only the first is read.
			if (dataTable.Rows.Count > 0)
			{
				// The value goes through ToString, so a DBNull ID becomes "" and Convert.ToInt64
				// throws FormatException.
				this.ID_Warehouse = Convert.ToInt64(dataTable.Rows[0]["ID_Warehouse"].ToString());
				this.WarehouseVar = dataTable.Rows[0]["Warehouse"].ToString();
			}
			return dataTable;
		}
		private void parametrosMySQL()
		{
			this.myParameterSP.Clear();
			this.myParameterSP.Add("@p_ID_Warehouse", this.ID_Warehouse);
			this.myParameterSP.Add("@p_Warehouse", this.WarehouseVar);
		}
		private long _ID_Warehouse;
		private string _WarehouseVar;
	}
}
