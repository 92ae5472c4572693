/*
 * Holds one user account and runs every account operation through the connection passed to a
 * constructor. Each public database method follows the same order: derive myMetod from myClass,
 * rebuild the shared parameter dictionary from all 24 current field values in parametrosSQL, and
 * hand class name, method name and parameters to definirComando. It then runs the command as a
 * table, scalar or non-query command. Because the parameters always come from the fields, callers
 * set the relevant properties, or use a constructor that seeds id_usuario or Usuario, before
 * calling a method. Some methods overwrite fields to carry their own inputs.
 */
using System;
using System.Data;
using ABLM.Trakker.Config;
using lanriDor;
namespace dataTierTrakker
{
	public class UsuarioAutentificado : getConnectionParameter
	{
		public short id_usuario
		{
			get
			{
				return this._id_usuario;
			}
			set
			{
				if (this._id_usuario != value)
				{
					this._id_usuario = value;
				}
			}
		}
		public short id_rol
		{
			get
			{
				return this._id_rol;
			}
			set
			{
				if (this._id_rol != value)
				{
					this._id_rol = value;
				}
			}
		}
		public string Usuario
		{
			get
			{
				return this._Usuario;
			}
			set
			{
				if (this._Usuario != value)
				{
					this._Usuario = value;
				}
			}
		}
		public string Password
		{
			get
			{
				return this._Password;
			}
			set
			{
				if (this._Password != value)
				{
					this._Password = value;
				}
			}
		}
		public string Nombre
		{
			get
			{
				return this._Nombre;
			}
			set
			{
				if (this._Nombre != value)
				{
					this._Nombre = value;
				}
			}
		}
		public string ApellidoPaterno
		{
			get
			{
				return this._ApellidoPaterno;
			}
			set
			{
				if (this._ApellidoPaterno != value)
				{
					this._ApellidoPaterno = value;
				}
			}
		}
		public string ApellidoMaterno
		{
			get
			{
				return this._ApellidoMaterno;
			}
			set
			{
				if (this._ApellidoMaterno != value)
				{
					this._ApellidoMaterno = value;
				}
			}
		}
		public string CorreoElectronico
		{
			get
			{
				return this._CorreoElectronico;
			}
			set
			{
				if (this._CorreoElectronico != value)
				{
					this._CorreoElectronico = value;
				}
			}
		}
		public bool Cuenta_bloqueada
		{
			get
			{
				return this._Cuenta_bloqueada;
			}
			set
			{
				if (this._Cuenta_bloqueada != value)
				{
					this._Cuenta_bloqueada = value;
				}
			}
		}
		public string PosicionOrganizacional
		{
			get
			{
				return this._PosicionOrganizacional;
			}
			set
			{
				if (this._PosicionOrganizacional != value)
				{
					this._PosicionOrganizacional = value;
				}
			}
		}
		public bool UsuarioWeb
		{
			get
			{
				return this._UsuarioWeb;
			}
			set
			{
				if (this._UsuarioWeb != value)
				{
					this._UsuarioWeb = value;
				}
			}
		}
		public string Password1
		{
			get
			{
				return this._Password1;
			}
			set
			{
				if (this._Password1 != value)
				{
					this._Password1 = value;
				}
			}
		}
		public string Password2
		{
			get
			{
				return this._Password2;
			}
			set
			{
				if (this._Password2 != value)
				{
					this._Password2 = value;
				}
			}
		}
		public string Password3
		{
			get
			{
				return this._Password3;
			}
			set
			{
				if (this._Password3 != value)
				{
					this._Password3 = value;
				}
			}
		}
		public string Password4
		{
			get
			{
				return this._Password4;
			}
			set
			{
				if (this._Password4 != value)
				{
					this._Password4 = value;
				}
			}
		}
		public string Password5
		{
			get
			{
				return this._Password5;
			}
			set
			{
				if (this._Password5 != value)
				{
					this._Password5 = value;
				}
			}
		}
		public DateTime Expira_password
		{
			get
			{
				return this._Expira_password;
			}
			set
			{
				if (this._Expira_password != value)
				{
					this._Expira_password = value;
				}
			}
		}
		public bool RegistroActivo
		{
			get
			{
				return this._RegistroActivo;
			}
			set
			{
				if (this._RegistroActivo != value)
				{
					this._RegistroActivo = value;
				}
			}
		}
		public bool AdvertenciaparaGrabar
		{
			get
			{
				return this._AdvertenciaparaGrabar;
			}
			set
			{
				if (this._AdvertenciaparaGrabar != value)
				{
					this._AdvertenciaparaGrabar = value;
				}
			}
		}
		public bool CaducidadPassword
		{
			get
			{
				return this._CaducidadPassword;
			}
			set
			{
				if (this._CaducidadPassword != value)
				{
					this._CaducidadPassword = value;
				}
			}
		}
		public short Vigencia
		{
			get
			{
				return this._Vigencia;
			}
			set
			{
				if (this._Vigencia != value)
				{
					this._Vigencia = value;
				}
			}
		}
		public byte[] Foto
		{
			get
			{
				return this._Foto;
			}
			set
			{
				// For arrays, != compares references, so assigning an equal copy held in a
				// different array still replaces the field.
				if (this._Foto != value)
				{
					this._Foto = value;
				}
			}
		}
		public short id_empresa
		{
			get
			{
				return this._id_empresa;
			}
			set
			{
				if (this._id_empresa != value)
				{
					this._id_empresa = value;
				}
			}
		}
		public string notifications
		{
			get
			{
				return this._notifications;
			}
			set
			{
				if (this._notifications != value)
				{
					this._notifications = value;
				}
			}
		}
		public UsuarioAutentificado(short ID, ConnectDB _MiConexion)
		{
			this.myClass = TareasComunes.getClassName(this);
			this.myConn = _MiConexion;
			this.valorDefault();
			this.id_usuario = ID;
		}
		public UsuarioAutentificado(string cadena, ConnectDB _MiConexion)
		{
			this.myClass = TareasComunes.getClassName(this);
			this.myConn = _MiConexion;
			this.valorDefault();
			this.Usuario = cadena;
		}
		/// <summary>
		/// Leaves id_usuario at 0 and Usuario empty, so any command sends only defaults until
		/// properties are set.
		/// </summary>
		public UsuarioAutentificado(ConnectDB _MiConexion)
		{
			this.myClass = TareasComunes.getClassName(this);
			this.myConn = _MiConexion;
			this.valorDefault();
		}
		/// <summary>
		/// Runs a scalar command with all current fields; a positive result is taken as the user's
		/// id, and 0 or less returns false with Cuenta_bloqueada left unchanged. The id is stored
		/// before the lock check so that UsuarioBloqueado sends it. The method returns true even
		/// when the account turns out locked, so callers read Cuenta_bloqueada afterwards.
		/// </summary>
		public bool CredencialesValidas()
		{
			short idUsuario = 0;
			this.myMetod = TareasComunes.getClassMetod(this.myClass);
			this.parametrosSQL();
			this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
			idUsuario = this.myConn.ejecutarEscalar().Value;
			bool result;
			if (idUsuario > 0)
			{
				this.id_usuario = idUsuario;
				this.Cuenta_bloqueada = this.UsuarioBloqueado();
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Rebuilds the parameters because id_usuario may have just changed. Any positive scalar
		/// result counts as locked; 0 or a negative result counts as not locked.
		/// </summary>
		private bool UsuarioBloqueado()
		{
			this.myMetod = TareasComunes.getClassMetod(this.myClass);
			this.parametrosSQL();
			this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
			bool result;
			if (this.myConn.ejecutarEscalar().Value > 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Builds a fresh Rol from the current id_rol on the same connection each call, so id_rol
		/// must already be loaded, for example by consultarUsuario.
		/// </summary>
		public string RolAsignado()
		{
			Rol rol = new Rol(this.id_rol, this.myConn);
			rol.Consultar();
			return rol.Descripcion;
		}
		/// <summary>
		/// Joins the three name parts with single spaces and no trimming: Nombre "A",
		/// ApellidoPaterno "B" and an empty ApellidoMaterno give "A B ".
		/// </summary>
		public string NombreCompleto()
		{
			return string.Format("{0} {1} {2}", this.Nombre, this.ApellidoPaterno, this.ApellidoMaterno);
		}
		/// <summary>
		/// registrarUsuario and eliminarUsuario build identical parameter lists, so any difference
		/// between them lies in the command defined from myClass and myMetod.
		/// </summary>
		public void registrarUsuario()
		{
			this.myMetod = TareasComunes.getClassMetod(this.myClass);
			this.parametrosSQL();
			this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
			this.myConn.ejecutarComando();
		}
		public void eliminarUsuario()
		{
			this.myMetod = TareasComunes.getClassMetod(this.myClass);
			this.parametrosSQL();
			this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
			this.myConn.ejecutarComando();
		}
		/// <summary>
		/// Fills the loaded fields from the first returned row only. With no rows, every field
		/// keeps its current value. Password is not among the columns read, so it keeps whatever
		/// was set before.
		/// </summary>
		public void consultarUsuario()
		{
			this.myMetod = TareasComunes.getClassMetod(this.myClass);
			this.parametrosSQL();
			this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
			DataTable dataTable = this.myConn.llenarTabla();
			if (dataTable.Rows.Count > 0)
			{
				// Convert.ToInt16 on the raw value throws OverflowException when a stored id
				// exceeds 32767, and InvalidCastException on DBNull.
				this.id_usuario = Convert.ToInt16(dataTable.Rows[0]["id_usuario"]);
				this.id_rol = Convert.ToInt16(dataTable.Rows[0]["id_rol"]);
				this.Usuario = dataTable.Rows[0]["Usuario"].ToString();
				this.Nombre = dataTable.Rows[0]["Nombre"].ToString();
				this.ApellidoPaterno = dataTable.Rows[0]["ApellidoPaterno"].ToString();
				this.ApellidoMaterno = dataTable.Rows[0]["ApellidoMaterno"].ToString();
				this.CorreoElectronico = dataTable.Rows[0]["CorreoElectronico"].ToString();
				this.PosicionOrganizacional = dataTable.Rows[0]["PosicionOrganizacional"].ToString();
				this.Password1 = dataTable.Rows[0]["Password1"].ToString();
				this.Password2 = dataTable.Rows[0]["Password2"].ToString();
				this.Password3 = dataTable.Rows[0]["Password3"].ToString();
				this.Password4 = dataTable.Rows[0]["Password4"].ToString();
				this.Password5 = dataTable.Rows[0]["Password5"].ToString();
				// The date and booleans go through ToString and are parsed back. A stored bool
				// becomes "True" or "False", which Convert.ToBoolean accepts. A DBNull becomes ""
				// and makes the conversion throw FormatException.
				this.Expira_password = Convert.ToDateTime(dataTable.Rows[0]["Expira_password"].ToString());
				this.RegistroActivo = Convert.ToBoolean(dataTable.Rows[0]["RegistroActivo"].ToString());
				this.AdvertenciaparaGrabar = Convert.ToBoolean(dataTable.Rows[0]["AdvertenciaparaGrabar"].ToString());
				this.CaducidadPassword = Convert.ToBoolean(dataTable.Rows[0]["CaducidadPassword"].ToString());
				this.Vigencia = Convert.ToInt16(dataTable.Rows[0]["Vigencia"].ToString());
				// This is a direct cast, so a DBNull Foto column throws InvalidCastException
				// instead of keeping the default image.
				this.Foto = (byte[])dataTable.Rows[0]["Foto"];
				this.id_empresa = Convert.ToInt16(dataTable.Rows[0]["id_empresa"]);
				// The column read here is named notificaciones, while the property is
				// notifications.
				this.notifications = dataTable.Rows[0]["notificaciones"].ToString();
			}
		}
		/// <summary>
		/// Returns false without touching the database when the two entries differ, for example
		/// "abc" and "abd". It also returns false when the new value equals Password or any of
		/// Password1 to Password5, using ordinal, case-sensitive string equality.
		/// </summary>
		public bool cambiarCredenciales(string passwordUno, string passwordDos)
		{
			bool result;
			if (passwordUno != passwordDos)
			{
				result = false;
			}
			else
			{
				if (passwordUno == this.Password || passwordUno == this.Password1 || passwordUno == this.Password2 || passwordUno == this.Password3 || passwordUno == this.Password4 || passwordUno == this.Password5)
				{
					result = false;
				}
				else
				{
					this.myMetod = TareasComunes.getClassMetod(this.myClass);
					try
					{
						// The new value goes into Password5 before the parameters are built, so it
						// is sent as @p_password5. If the command throws, the catch returns false,
						// but Password5 keeps the new value in memory.
						this.Password5 = passwordUno;
						this.parametrosSQL();
						this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
						this.myConn.ejecutarComando();
						result = true;
					}
					catch (Exception)
					{
						result = false;
					}
				}
			}
			return result;
		}
		public void cambiarFotoPerfil(string rutaFoto)
		{
			this.Foto = TareasComunes.downloadDataToByteArray(rutaFoto);
			this.myMetod = TareasComunes.getClassMetod(this.myClass);
			this.parametrosSQL();
			this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
			this.myConn.ejecutarComando();
		}
		/// <summary>
		/// Returns the raw table without copying anything into fields. listarDX, inbox, sent,
		/// outbox and deleted follow the same pattern with their own myMetod.
		/// </summary>
		public DataTable AccesoPermitido()
		{
			this.myMetod = TareasComunes.getClassMetod(this.myClass);
			this.parametrosSQL();
			this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
			return this.myConn.llenarTabla();
		}
		public DataTable listarDX()
		{
			this.myMetod = TareasComunes.getClassMetod(this.myClass);
			this.parametrosSQL();
			this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
			return this.myConn.llenarTabla();
		}
		public DataTable consultarBitacora(short module, string From, string To)
		{
			this.id_rol = module;
			this.Usuario = From;
			this.Password = To;
			this.myMetod = TareasComunes.getClassMetod(this.myClass);
			this.parametrosSQL();
			this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
			return this.myConn.llenarTabla();
		}
		/// <summary>
		/// Carries module, From and To through the same three fields as consultarBitacora, with the
		/// same lasting overwrite.
		/// </summary>
		public DataTable performance(short module, string From, string To)
		{
			this.id_rol = module;
			this.Usuario = From;
			this.Password = To;
			this.myMetod = TareasComunes.getClassMetod(this.myClass);
			this.parametrosSQL();
			this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
			return this.myConn.llenarTabla();
		}
		/// <summary>
		/// Reads NewMail from the first row only and returns 0 when the query yields no rows. A
		/// DBNull in that column throws from Convert.ToInt16.
		/// </summary>
		public short newMail()
		{
			this.myMetod = TareasComunes.getClassMetod(this.myClass);
			this.parametrosSQL();
			this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
			DataTable dataTable = this.myConn.llenarTabla();
			short result;
			if (dataTable.Rows.Count > 0)
			{
				result = Convert.ToInt16(dataTable.Rows[0]["NewMail"]);
			}
			else
			{
				result = 0;
			}
			return result;
		}
		public DataTable inbox()
		{
			this.myMetod = TareasComunes.getClassMetod(this.myClass);
			this.parametrosSQL();
			this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
			return this.myConn.llenarTabla();
		}
		public DataTable sent()
		{
			this.myMetod = TareasComunes.getClassMetod(this.myClass);
			this.parametrosSQL();
			this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
			return this.myConn.llenarTabla();
		}
		public DataTable outbox()
		{
			this.myMetod = TareasComunes.getClassMetod(this.myClass);
			this.parametrosSQL();
			this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
			return this.myConn.llenarTabla();
		}
		public DataTable deleted()
		{
			this.myMetod = TareasComunes.getClassMetod(this.myClass);
			this.parametrosSQL();
			this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
			return this.myConn.llenarTabla();
		}
		/// <summary>
		/// Clears and refills the dictionary on each call, so no parameter from a previous command
		/// survives. SortedDictionary.Add throws on a duplicate key, so each name here must stay
		/// unique.
		/// </summary>
		private void parametrosSQL()
		{
			this.myParameterSP.Clear();
			this.myParameterSP.Add("@p_id_usuario", this.id_usuario);
			this.myParameterSP.Add("@p_id_rol", this.id_rol);
			this.myParameterSP.Add("@p_usuario", this.Usuario);
			this.myParameterSP.Add("@p_password", this.Password);
			this.myParameterSP.Add("@p_nombre", this.Nombre);
			this.myParameterSP.Add("@p_apellidoPaterno", this.ApellidoPaterno);
			this.myParameterSP.Add("@p_apellidoMaterno", this.ApellidoMaterno);
			this.myParameterSP.Add("@p_correoElectronico", this.CorreoElectronico);
			this.myParameterSP.Add("@p_cuenta_bloqueada", this.Cuenta_bloqueada);
			this.myParameterSP.Add("@p_posicionOrganizacional", this.PosicionOrganizacional);
			this.myParameterSP.Add("@p_usuarioWeb", this.UsuarioWeb);
			this.myParameterSP.Add("@p_password1", this.Password1);
			this.myParameterSP.Add("@p_password2", this.Password2);
			this.myParameterSP.Add("@p_password3", this.Password3);
			this.myParameterSP.Add("@p_password4", this.Password4);
			this.myParameterSP.Add("@p_password5", this.Password5);
			this.myParameterSP.Add("@p_expira_password", this.Expira_password);
			this.myParameterSP.Add("@p_registroActivo", this.RegistroActivo);
			this.myParameterSP.Add("@p_advertenciaparaGrabar", this.AdvertenciaparaGrabar);
			this.myParameterSP.Add("@p_caducidadPassword", this.CaducidadPassword);
			this.myParameterSP.Add("@p_vigencia", this.Vigencia);
			this.myParameterSP.Add("@p_foto", this.Foto);
			this.myParameterSP.Add("@p_id_empresa", this.id_empresa);
			this.myParameterSP.Add("@p_notificaciones", this.notifications);
		}
		/// <summary>
		/// Replaces nulls with empty strings so every string parameter is sent as "". It also loads
		/// a default image into Foto and sets a fixed Expira_password. Numeric and bool fields keep
		/// their zero and false defaults.
		/// </summary>
		private void valorDefault()
		{
			// Convert.ToDateTime parses this text using the current culture's date rules.
			this.Expira_password = Convert.ToDateTime("1-1-1753");
			this.Nombre = "";
			this.ApellidoPaterno = "";
			this.ApellidoMaterno = "";
			this.CorreoElectronico = "";
			this.PosicionOrganizacional = "";
			this.Password = "";
			this.Password1 = "";
			this.Password2 = "";
			this.Password3 = "";
			this.Password4 = "";
			this.Password5 = "";
			this.Foto = TareasComunes.ImagenPathtoByte("sinfoto.gif");
			this.Usuario = "";
			this.notifications = "";
		}
		private short _id_usuario;
		private short _id_rol;
		private string _Usuario;
		private string _Password;
		private string _Nombre;
		private string _ApellidoPaterno;
		private string _ApellidoMaterno;
		private string _CorreoElectronico;
		private bool _Cuenta_bloqueada;
		private string _PosicionOrganizacional;
		private bool _UsuarioWeb;
		private string _Password1;
		private string _Password2;
		private string _Password3;
		private string _Password4;
		private string _Password5;
		private DateTime _Expira_password;
		private bool _RegistroActivo;
		private bool _AdvertenciaparaGrabar;
		private bool _CaducidadPassword;
		private short _Vigencia;
		private byte[] _Foto;
		private short _id_empresa;
		private string _notifications;
	}
}
