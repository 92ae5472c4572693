-- Tables and stored procedures of the data tier (005_dataTierTrakker).
-- Each procedure is named Class_method after the entity class and the method that calls it; it
-- declares the parameters it uses, by the names the class sends. Loaded with the mysql client into
-- a fresh database (see test.sh).

-- == issue 4: users, roles and permissions, internal mail, notifications, settings ==

CREATE TABLE usuarios (
  id_usuario SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_rol SMALLINT NOT NULL DEFAULT 0,
  Usuario VARCHAR(50) NOT NULL,
  Password VARCHAR(100) NOT NULL DEFAULT '',
  Nombre VARCHAR(100) NOT NULL DEFAULT '',
  ApellidoPaterno VARCHAR(100) NOT NULL DEFAULT '',
  ApellidoMaterno VARCHAR(100) NOT NULL DEFAULT '',
  CorreoElectronico VARCHAR(150) NOT NULL DEFAULT '',
  Cuenta_bloqueada BOOLEAN NOT NULL DEFAULT FALSE,
  PosicionOrganizacional VARCHAR(100) NOT NULL DEFAULT '',
  UsuarioWeb BOOLEAN NOT NULL DEFAULT FALSE,
  -- The last five passwords, Password5 the newest; Password is the one the login checks.
  Password1 VARCHAR(100) NOT NULL DEFAULT '',
  Password2 VARCHAR(100) NOT NULL DEFAULT '',
  Password3 VARCHAR(100) NOT NULL DEFAULT '',
  Password4 VARCHAR(100) NOT NULL DEFAULT '',
  Password5 VARCHAR(100) NOT NULL DEFAULT '',
  Expira_password DATETIME NOT NULL DEFAULT '1753-01-01',
  RegistroActivo BOOLEAN NOT NULL DEFAULT TRUE,
  AdvertenciaparaGrabar BOOLEAN NOT NULL DEFAULT FALSE,
  CaducidadPassword BOOLEAN NOT NULL DEFAULT FALSE,
  Vigencia SMALLINT NOT NULL DEFAULT 0,
  Foto LONGBLOB NOT NULL,
  id_empresa SMALLINT NOT NULL DEFAULT 0,
  notificaciones VARCHAR(500) NOT NULL DEFAULT '',
  UNIQUE KEY uk_usuarios_usuario (Usuario)
);

CREATE TABLE roles (
  id_rol SMALLINT NOT NULL PRIMARY KEY,
  descripcion VARCHAR(100) NOT NULL DEFAULT ''
);

CREATE TABLE modulos (
  id_modulo SMALLINT NOT NULL PRIMARY KEY,
  modulo VARCHAR(100) NOT NULL DEFAULT ''
);

CREATE TABLE restricciones (
  id_restriccion SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_rol SMALLINT NOT NULL,
  id_modulo SMALLINT NOT NULL,
  agregar BOOLEAN NOT NULL DEFAULT FALSE,
  editar BOOLEAN NOT NULL DEFAULT FALSE,
  borrar BOOLEAN NOT NULL DEFAULT FALSE,
  consultar BOOLEAN NOT NULL DEFAULT FALSE,
  reporte BOOLEAN NOT NULL DEFAULT FALSE,
  adjuntar BOOLEAN NOT NULL DEFAULT FALSE,
  copiar BOOLEAN NOT NULL DEFAULT FALSE,
  calcular BOOLEAN NOT NULL DEFAULT FALSE,
  autorizar BOOLEAN NOT NULL DEFAULT FALSE,
  cancelar BOOLEAN NOT NULL DEFAULT FALSE,
  todo BOOLEAN NOT NULL DEFAULT FALSE,
  UNIQUE KEY uk_restricciones_rol_modulo (id_rol, id_modulo)
);

-- Internal mail. folder_id: 1 = inbox, 2 = deleted. A message is in the sender's outbox until
-- delivered = 1, then in the sender's sent box.
CREATE TABLE correos (
  id_notification BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  from_id BIGINT NOT NULL,
  to_id BIGINT NOT NULL,
  subject VARCHAR(250) NOT NULL DEFAULT '',
  message TEXT NOT NULL,
  delivered SMALLINT NOT NULL DEFAULT 0,
  delivered_date DATETIME NOT NULL DEFAULT '1753-01-01',
  readed SMALLINT NOT NULL DEFAULT 0,
  readed_date DATETIME NOT NULL DEFAULT '1753-01-01',
  attached_file VARCHAR(500) NOT NULL DEFAULT '',
  folder_id SMALLINT NOT NULL DEFAULT 1
);

CREATE TABLE notifications (
  ID_Notification BIGINT NOT NULL PRIMARY KEY,
  short_name VARCHAR(50) NOT NULL DEFAULT '',
  subject VARCHAR(250),
  description VARCHAR(1000) NOT NULL DEFAULT '',
  step_workflow_use INT NOT NULL DEFAULT 0,
  status VARCHAR(20)
);

CREATE TABLE parameters (
  id_parameter BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  taxid VARCHAR(20) NOT NULL DEFAULT '',
  buyer VARCHAR(250) NOT NULL DEFAULT '',
  seller VARCHAR(250) NOT NULL DEFAULT '',
  address_seller_one VARCHAR(250) NOT NULL DEFAULT '',
  address_seller_two VARCHAR(250) NOT NULL DEFAULT '',
  path VARCHAR(500) NOT NULL DEFAULT '',
  smtp_server VARCHAR(250) NOT NULL DEFAULT '',
  port SMALLINT NOT NULL DEFAULT 0,
  email_user VARCHAR(250) NOT NULL DEFAULT '',
  email_pass VARCHAR(250) NOT NULL DEFAULT '',
  require_autenticate BOOLEAN NOT NULL DEFAULT FALSE,
  expiration_days_nom SMALLINT NOT NULL DEFAULT 0,
  interface_newtable BOOLEAN NOT NULL DEFAULT FALSE,
  interface_newtable_path VARCHAR(500) NOT NULL DEFAULT '',
  interface_newtable_user VARCHAR(100) NOT NULL DEFAULT '',
  interface_newtable_pass VARCHAR(100) NOT NULL DEFAULT '',
  interface_newtable_port VARCHAR(10) NOT NULL DEFAULT '',
  interface_newtable_home VARCHAR(500) NOT NULL DEFAULT '',
  interface_pedimento BOOLEAN NOT NULL DEFAULT FALSE,
  interface_pedimento_path VARCHAR(500) NOT NULL DEFAULT '',
  interface_pedimento_user VARCHAR(100) NOT NULL DEFAULT '',
  interface_pedimento_pass VARCHAR(100) NOT NULL DEFAULT '',
  interface_pedimento_port VARCHAR(10) NOT NULL DEFAULT '',
  interface_pedimento_home VARCHAR(500) NOT NULL DEFAULT '',
  interface_invoice BOOLEAN NOT NULL DEFAULT FALSE,
  interface_invoice_path VARCHAR(500) NOT NULL DEFAULT '',
  interface_invoice_user VARCHAR(100) NOT NULL DEFAULT '',
  interface_invoice_pass VARCHAR(100) NOT NULL DEFAULT '',
  interface_invoice_port VARCHAR(10) NOT NULL DEFAULT '',
  interface_invoice_home VARCHAR(500) NOT NULL DEFAULT '',
  interface_shiper BOOLEAN NOT NULL DEFAULT FALSE,
  interface_shiper_path VARCHAR(500) NOT NULL DEFAULT '',
  interface_shiper_user VARCHAR(100) NOT NULL DEFAULT '',
  interface_shiper_pass VARCHAR(100) NOT NULL DEFAULT '',
  interface_shiper_port VARCHAR(10) NOT NULL DEFAULT '',
  interface_shiper_home VARCHAR(500) NOT NULL DEFAULT '',
  invoice_final_prefix VARCHAR(20) NOT NULL DEFAULT '',
  invoice_final_sequence BIGINT NOT NULL DEFAULT 0,
  invoice_final_seller INT NOT NULL DEFAULT 0,
  invoice_final_place INT NOT NULL DEFAULT 0,
  invoice_final_incoterm INT NOT NULL DEFAULT 0,
  invoice_final_port_lading VARCHAR(100) NOT NULL DEFAULT '',
  invoice_final_country VARCHAR(10) NOT NULL DEFAULT '',
  invoice_final_manifest VARCHAR(500) NOT NULL DEFAULT '',
  invoice_virtual_prefix VARCHAR(20) NOT NULL DEFAULT '',
  invoice_virtual_sequence BIGINT NOT NULL DEFAULT 0,
  invoice_virtual_seller INT NOT NULL DEFAULT 0,
  invoice_virtual_place INT NOT NULL DEFAULT 0,
  invoice_virtual_incoterm INT NOT NULL DEFAULT 0,
  invoice_virtual_port_lading VARCHAR(100) NOT NULL DEFAULT '',
  invoice_virtual_country VARCHAR(10) NOT NULL DEFAULT '',
  invoice_virtual_manifest VARCHAR(500) NOT NULL DEFAULT '',
  ance_nom VARCHAR(100) NOT NULL DEFAULT '',
  ance_prefix VARCHAR(20) NOT NULL DEFAULT '',
  ance_address VARCHAR(250) NOT NULL DEFAULT '',
  ance_appointment VARCHAR(250) NOT NULL DEFAULT '',
  add_value DECIMAL(18,6) NOT NULL DEFAULT 0,
  markup DECIMAL(18,6) NOT NULL DEFAULT 0,
  Decimal_Precision_Calculate DECIMAL(18,6) NOT NULL DEFAULT 0,
  Decimal_Precision_Documents DECIMAL(18,6) NOT NULL DEFAULT 0
);

DELIMITER $$

-- UsuarioAutentificado

-- The user id for the user name and password; no row when they do not match.
CREATE PROCEDURE UsuarioAutentificado_CredencialesValidas(IN p_usuario VARCHAR(50), IN p_password VARCHAR(100))
BEGIN
  SELECT id_usuario FROM usuarios WHERE Usuario = p_usuario AND Password = p_password;
END$$

CREATE PROCEDURE UsuarioAutentificado_UsuarioBloqueado(IN p_id_usuario SMALLINT)
BEGIN
  SELECT Cuenta_bloqueada FROM usuarios WHERE id_usuario = p_id_usuario;
END$$

CREATE PROCEDURE UsuarioAutentificado_registrarUsuario(IN p_id_usuario SMALLINT, IN p_id_rol SMALLINT,
  IN p_usuario VARCHAR(50), IN p_password VARCHAR(100), IN p_nombre VARCHAR(100),
  IN p_apellidoPaterno VARCHAR(100), IN p_apellidoMaterno VARCHAR(100), IN p_correoElectronico VARCHAR(150),
  IN p_cuenta_bloqueada BOOLEAN, IN p_posicionOrganizacional VARCHAR(100), IN p_usuarioWeb BOOLEAN,
  IN p_password1 VARCHAR(100), IN p_password2 VARCHAR(100), IN p_password3 VARCHAR(100),
  IN p_password4 VARCHAR(100), IN p_password5 VARCHAR(100), IN p_expira_password DATETIME,
  IN p_registroActivo BOOLEAN, IN p_advertenciaparaGrabar BOOLEAN, IN p_caducidadPassword BOOLEAN,
  IN p_vigencia SMALLINT, IN p_foto LONGBLOB, IN p_id_empresa SMALLINT, IN p_notificaciones VARCHAR(500))
BEGIN
  INSERT INTO usuarios (id_usuario, id_rol, Usuario, Password, Nombre, ApellidoPaterno, ApellidoMaterno,
    CorreoElectronico, Cuenta_bloqueada, PosicionOrganizacional, UsuarioWeb, Password1, Password2, Password3,
    Password4, Password5, Expira_password, RegistroActivo, AdvertenciaparaGrabar, CaducidadPassword, Vigencia,
    Foto, id_empresa, notificaciones)
  VALUES (p_id_usuario, p_id_rol, p_usuario, p_password, p_nombre, p_apellidoPaterno, p_apellidoMaterno,
    p_correoElectronico, p_cuenta_bloqueada, p_posicionOrganizacional, p_usuarioWeb, p_password1, p_password2,
    p_password3, p_password4, p_password5, p_expira_password, p_registroActivo, p_advertenciaparaGrabar,
    p_caducidadPassword, p_vigencia, p_foto, p_id_empresa, p_notificaciones)
  ON DUPLICATE KEY UPDATE id_rol = p_id_rol, Usuario = p_usuario, Password = p_password, Nombre = p_nombre,
    ApellidoPaterno = p_apellidoPaterno, ApellidoMaterno = p_apellidoMaterno,
    CorreoElectronico = p_correoElectronico, Cuenta_bloqueada = p_cuenta_bloqueada,
    PosicionOrganizacional = p_posicionOrganizacional, UsuarioWeb = p_usuarioWeb,
    Expira_password = p_expira_password, RegistroActivo = p_registroActivo,
    AdvertenciaparaGrabar = p_advertenciaparaGrabar, CaducidadPassword = p_caducidadPassword,
    Vigencia = p_vigencia, Foto = p_foto, id_empresa = p_id_empresa, notificaciones = p_notificaciones;
END$$

CREATE PROCEDURE UsuarioAutentificado_eliminarUsuario(IN p_id_usuario SMALLINT)
BEGIN
  DELETE FROM usuarios WHERE id_usuario = p_id_usuario;
END$$

CREATE PROCEDURE UsuarioAutentificado_consultarUsuario(IN p_id_usuario SMALLINT)
BEGIN
  SELECT id_usuario, id_rol, Usuario, Nombre, ApellidoPaterno, ApellidoMaterno, CorreoElectronico,
    PosicionOrganizacional, Password1, Password2, Password3, Password4, Password5, Expira_password,
    RegistroActivo, AdvertenciaparaGrabar, CaducidadPassword, Vigencia, Foto, id_empresa, notificaciones
  FROM usuarios WHERE id_usuario = p_id_usuario;
END$$

-- The new password comes in p_password5: the history moves down one place (assignments run left to
-- right) and the new password becomes the newest entry and the one the login checks.
CREATE PROCEDURE UsuarioAutentificado_cambiarCredenciales(IN p_id_usuario SMALLINT, IN p_password5 VARCHAR(100))
BEGIN
  UPDATE usuarios SET Password1 = Password2, Password2 = Password3, Password3 = Password4,
    Password4 = Password5, Password5 = p_password5, Password = p_password5
  WHERE id_usuario = p_id_usuario;
END$$

CREATE PROCEDURE UsuarioAutentificado_cambiarFotoPerfil(IN p_id_usuario SMALLINT, IN p_foto LONGBLOB)
BEGIN
  UPDATE usuarios SET Foto = p_foto WHERE id_usuario = p_id_usuario;
END$$

-- The modules the user's role holds permissions on.
CREATE PROCEDURE UsuarioAutentificado_AccesoPermitido(IN p_id_usuario SMALLINT)
BEGIN
  SELECT m.id_modulo, m.modulo, r.agregar, r.editar, r.borrar, r.consultar, r.reporte, r.adjuntar, r.copiar,
    r.calcular, r.autorizar, r.cancelar, r.todo
  FROM usuarios u JOIN restricciones r ON r.id_rol = u.id_rol JOIN modulos m ON m.id_modulo = r.id_modulo
  WHERE u.id_usuario = p_id_usuario;
END$$

CREATE PROCEDURE UsuarioAutentificado_listarDX()
BEGIN
  SELECT u.id_usuario, u.Usuario, u.Nombre, u.ApellidoPaterno, u.ApellidoMaterno, u.CorreoElectronico,
    u.PosicionOrganizacional, u.id_rol, ro.descripcion, u.Cuenta_bloqueada, u.RegistroActivo
  FROM usuarios u LEFT JOIN roles ro ON ro.id_rol = u.id_rol;
END$$

-- The user's mailbox (see the folders on table correos).
CREATE PROCEDURE UsuarioAutentificado_newMail(IN p_id_usuario SMALLINT)
BEGIN
  SELECT COUNT(*) AS NewMail FROM correos WHERE to_id = p_id_usuario AND folder_id = 1 AND readed = 0;
END$$

CREATE PROCEDURE UsuarioAutentificado_inbox(IN p_id_usuario SMALLINT)
BEGIN
  SELECT * FROM correos WHERE to_id = p_id_usuario AND folder_id = 1;
END$$

CREATE PROCEDURE UsuarioAutentificado_sent(IN p_id_usuario SMALLINT)
BEGIN
  SELECT * FROM correos WHERE from_id = p_id_usuario AND delivered = 1;
END$$

CREATE PROCEDURE UsuarioAutentificado_outbox(IN p_id_usuario SMALLINT)
BEGIN
  SELECT * FROM correos WHERE from_id = p_id_usuario AND delivered = 0;
END$$

CREATE PROCEDURE UsuarioAutentificado_deleted(IN p_id_usuario SMALLINT)
BEGIN
  SELECT * FROM correos WHERE to_id = p_id_usuario AND folder_id = 2;
END$$

-- Rol: id 0 lists every role.

CREATE PROCEDURE Rol_Consultar(IN p_ID_ROL SMALLINT)
BEGIN
  SELECT id_rol, descripcion FROM roles WHERE p_ID_ROL = 0 OR id_rol = p_ID_ROL;
END$$

CREATE PROCEDURE Rol_ConsultaExcluida(IN p_ID_ROL SMALLINT)
BEGIN
  SELECT id_rol, descripcion FROM roles WHERE id_rol <> p_ID_ROL;
END$$

-- Restricciones: one row of flags per role and module.

CREATE PROCEDURE Restricciones_registrarRestriccion(IN p_id_rol SMALLINT, IN p_id_modulo SMALLINT,
  IN p_agregar BOOLEAN, IN p_editar BOOLEAN, IN p_borrar BOOLEAN, IN p_consultar BOOLEAN, IN p_reporte BOOLEAN,
  IN p_adjuntar BOOLEAN, IN p_copiar BOOLEAN, IN p_calcular BOOLEAN, IN p_autorizar BOOLEAN,
  IN p_cancelar BOOLEAN, IN p_todo BOOLEAN)
BEGIN
  INSERT INTO restricciones (id_rol, id_modulo, agregar, editar, borrar, consultar, reporte, adjuntar, copiar,
    calcular, autorizar, cancelar, todo)
  VALUES (p_id_rol, p_id_modulo, p_agregar, p_editar, p_borrar, p_consultar, p_reporte, p_adjuntar, p_copiar,
    p_calcular, p_autorizar, p_cancelar, p_todo)
  ON DUPLICATE KEY UPDATE agregar = p_agregar, editar = p_editar, borrar = p_borrar, consultar = p_consultar,
    reporte = p_reporte, adjuntar = p_adjuntar, copiar = p_copiar, calcular = p_calcular,
    autorizar = p_autorizar, cancelar = p_cancelar, todo = p_todo;
END$$

CREATE PROCEDURE Restricciones_Eliminar(IN p_id_rol SMALLINT, IN p_id_modulo SMALLINT)
BEGIN
  DELETE FROM restricciones WHERE id_rol = p_id_rol AND id_modulo = p_id_modulo;
END$$

CREATE PROCEDURE Restricciones_Consultar(IN p_id_rol SMALLINT)
BEGIN
  SELECT r.*, m.modulo FROM restricciones r LEFT JOIN modulos m ON m.id_modulo = r.id_modulo
  WHERE r.id_rol = p_id_rol;
END$$

CREATE PROCEDURE Restricciones_listarDX()
BEGIN
  SELECT r.*, ro.descripcion, m.modulo FROM restricciones r
  LEFT JOIN roles ro ON ro.id_rol = r.id_rol LEFT JOIN modulos m ON m.id_modulo = r.id_modulo;
END$$

CREATE PROCEDURE Restricciones_permisoxModuloGeneral(IN p_id_rol SMALLINT, IN p_id_modulo SMALLINT)
BEGIN
  SELECT * FROM restricciones WHERE id_rol = p_id_rol AND id_modulo = p_id_modulo;
END$$

CREATE PROCEDURE Restricciones_permisoxModulo(IN p_id_rol SMALLINT, IN p_id_modulo SMALLINT)
BEGIN
  SELECT * FROM restricciones WHERE id_rol = p_id_rol AND id_modulo = p_id_modulo;
END$$

-- copiaRol sends the source role in p_id_rol and the destination role in p_id_modulo.
CREATE PROCEDURE Restricciones_copiaRol(IN p_id_rol SMALLINT, IN p_id_modulo SMALLINT)
BEGIN
  INSERT INTO restricciones (id_rol, id_modulo, agregar, editar, borrar, consultar, reporte, adjuntar, copiar,
    calcular, autorizar, cancelar, todo)
  SELECT p_id_modulo, s.id_modulo, s.agregar, s.editar, s.borrar, s.consultar, s.reporte, s.adjuntar, s.copiar,
    s.calcular, s.autorizar, s.cancelar, s.todo
  FROM restricciones s WHERE s.id_rol = p_id_rol
  ON DUPLICATE KEY UPDATE agregar = VALUES(agregar), editar = VALUES(editar), borrar = VALUES(borrar),
    consultar = VALUES(consultar), reporte = VALUES(reporte), adjuntar = VALUES(adjuntar),
    copiar = VALUES(copiar), calcular = VALUES(calcular), autorizar = VALUES(autorizar),
    cancelar = VALUES(cancelar), todo = VALUES(todo);
END$$

CREATE PROCEDURE Restricciones_consultarModulo()
BEGIN
  SELECT id_modulo, modulo FROM modulos;
END$$

-- EmailUpdate

CREATE PROCEDURE EmailUpdate_nuevoCorreo(IN p_from_id BIGINT, IN p_to_id BIGINT, IN p_subject VARCHAR(250),
  IN p_message TEXT, IN p_delivered SMALLINT, IN p_delivered_date DATETIME, IN p_readed SMALLINT,
  IN p_readed_date DATETIME, IN p_attached_file VARCHAR(500), IN p_folder_id SMALLINT)
BEGIN
  INSERT INTO correos (from_id, to_id, subject, message, delivered, delivered_date, readed, readed_date,
    attached_file, folder_id)
  VALUES (p_from_id, p_to_id, p_subject, p_message, p_delivered, p_delivered_date, p_readed, p_readed_date,
    p_attached_file, p_folder_id);
END$$

CREATE PROCEDURE EmailUpdate_cambiarEstatus(IN p_id_notification BIGINT, IN p_delivered SMALLINT,
  IN p_delivered_date DATETIME, IN p_readed SMALLINT, IN p_readed_date DATETIME)
BEGIN
  UPDATE correos SET delivered = p_delivered, delivered_date = p_delivered_date, readed = p_readed,
    readed_date = p_readed_date
  WHERE id_notification = p_id_notification;
END$$

CREATE PROCEDURE EmailUpdate_moverMensaje(IN p_id_notification BIGINT, IN p_folder_id SMALLINT)
BEGIN
  UPDATE correos SET folder_id = p_folder_id WHERE id_notification = p_id_notification;
END$$

-- The recipient of the message, handed back through LAST_INSERT_ID (the caller reads it there).
CREATE PROCEDURE EmailUpdate_buscarDestinatarios(IN p_id_notification BIGINT)
BEGIN
  DECLARE v_to_id BIGINT;
  SELECT LAST_INSERT_ID(to_id) INTO v_to_id FROM correos WHERE id_notification = p_id_notification;
END$$

-- The users a message from p_from_id can go to.
CREATE PROCEDURE EmailUpdate_Destinatarios(IN p_from_id BIGINT)
BEGIN
  SELECT id_usuario, Usuario, Nombre, ApellidoPaterno, ApellidoMaterno, CorreoElectronico
  FROM usuarios WHERE id_usuario <> p_from_id;
END$$

-- Notification

CREATE PROCEDURE Notification_registrar(IN p_ID_Notification BIGINT, IN p_short_name VARCHAR(50),
  IN p_subject VARCHAR(250), IN p_description VARCHAR(1000), IN p_step_workflow_use INT, IN p_status VARCHAR(20))
BEGIN
  INSERT INTO notifications (ID_Notification, short_name, subject, description, step_workflow_use, status)
  VALUES (p_ID_Notification, p_short_name, p_subject, p_description, p_step_workflow_use, p_status)
  ON DUPLICATE KEY UPDATE short_name = p_short_name, subject = p_subject, description = p_description,
    step_workflow_use = p_step_workflow_use, status = p_status;
END$$

CREATE PROCEDURE Notification_consultar(IN p_ID_Notification BIGINT)
BEGIN
  SELECT * FROM notifications WHERE ID_Notification = p_ID_Notification;
END$$

CREATE PROCEDURE Notification_eliminar(IN p_ID_Notification BIGINT)
BEGIN
  DELETE FROM notifications WHERE ID_Notification = p_ID_Notification;
END$$

-- Parameters: the settings row (the program reads id_parameter 1).

CREATE PROCEDURE Parameters_registrar(IN p_id_parameter BIGINT, IN p_taxid VARCHAR(20), IN p_buyer VARCHAR(250),
  IN p_seller VARCHAR(250), IN p_address_seller_one VARCHAR(250), IN p_address_seller_two VARCHAR(250),
  IN p_path VARCHAR(500), IN p_smtp_server VARCHAR(250), IN p_port SMALLINT, IN p_email_user VARCHAR(250),
  IN p_email_pass VARCHAR(250), IN p_require_autenticate BOOLEAN, IN p_expiration_days_nom SMALLINT,
  IN p_interface_newtable BOOLEAN, IN p_interface_newtable_path VARCHAR(500), IN p_interface_newtable_user VARCHAR(100),
  IN p_interface_newtable_pass VARCHAR(100), IN p_interface_newtable_port VARCHAR(10), IN p_interface_newtable_home VARCHAR(500),
  IN p_interface_pedimento BOOLEAN, IN p_interface_pedimento_path VARCHAR(500), IN p_interface_pedimento_user VARCHAR(100),
  IN p_interface_pedimento_pass VARCHAR(100), IN p_interface_pedimento_port VARCHAR(10), IN p_interface_pedimento_home VARCHAR(500),
  IN p_interface_invoice BOOLEAN, IN p_interface_invoice_path VARCHAR(500), IN p_interface_invoice_user VARCHAR(100),
  IN p_interface_invoice_pass VARCHAR(100), IN p_interface_invoice_port VARCHAR(10), IN p_interface_invoice_home VARCHAR(500),
  IN p_interface_shiper BOOLEAN, IN p_interface_shiper_path VARCHAR(500), IN p_interface_shiper_user VARCHAR(100),
  IN p_interface_shiper_pass VARCHAR(100), IN p_interface_shiper_port VARCHAR(10), IN p_interface_shiper_home VARCHAR(500),
  IN p_invoice_final_prefix VARCHAR(20), IN p_invoice_final_sequence BIGINT, IN p_invoice_final_seller INT,
  IN p_invoice_final_place INT, IN p_invoice_final_incoterm INT, IN p_invoice_final_port_lading VARCHAR(100),
  IN p_invoice_final_country VARCHAR(10), IN p_invoice_final_manifest VARCHAR(500),
  IN p_invoice_virtual_prefix VARCHAR(20), IN p_invoice_virtual_sequence BIGINT, IN p_invoice_virtual_seller INT,
  IN p_invoice_virtual_place INT, IN p_invoice_virtual_incoterm INT, IN p_invoice_virtual_port_lading VARCHAR(100),
  IN p_invoice_virtual_country VARCHAR(10), IN p_invoice_virtual_manifest VARCHAR(500),
  IN p_ance_nom VARCHAR(100), IN p_ance_prefix VARCHAR(20), IN p_ance_address VARCHAR(250), IN p_ance_appointment VARCHAR(250),
  IN p_add_value DECIMAL(18,6), IN p_markup DECIMAL(18,6), IN p_decimal_precision_calculate DECIMAL(18,6),
  IN p_decimal_precision_documents DECIMAL(18,6))
BEGIN
  INSERT INTO parameters (id_parameter, taxid, buyer, seller, address_seller_one, address_seller_two, path,
    smtp_server, port, email_user, email_pass, require_autenticate, expiration_days_nom,
    interface_newtable, interface_newtable_path, interface_newtable_user, interface_newtable_pass,
    interface_newtable_port, interface_newtable_home,
    interface_pedimento, interface_pedimento_path, interface_pedimento_user, interface_pedimento_pass,
    interface_pedimento_port, interface_pedimento_home,
    interface_invoice, interface_invoice_path, interface_invoice_user, interface_invoice_pass,
    interface_invoice_port, interface_invoice_home,
    interface_shiper, interface_shiper_path, interface_shiper_user, interface_shiper_pass,
    interface_shiper_port, interface_shiper_home,
    invoice_final_prefix, invoice_final_sequence, invoice_final_seller, invoice_final_place,
    invoice_final_incoterm, invoice_final_port_lading, invoice_final_country, invoice_final_manifest,
    invoice_virtual_prefix, invoice_virtual_sequence, invoice_virtual_seller, invoice_virtual_place,
    invoice_virtual_incoterm, invoice_virtual_port_lading, invoice_virtual_country, invoice_virtual_manifest,
    ance_nom, ance_prefix, ance_address, ance_appointment, add_value, markup,
    Decimal_Precision_Calculate, Decimal_Precision_Documents)
  VALUES (p_id_parameter, p_taxid, p_buyer, p_seller, p_address_seller_one, p_address_seller_two, p_path,
    p_smtp_server, p_port, p_email_user, p_email_pass, p_require_autenticate, p_expiration_days_nom,
    p_interface_newtable, p_interface_newtable_path, p_interface_newtable_user, p_interface_newtable_pass,
    p_interface_newtable_port, p_interface_newtable_home,
    p_interface_pedimento, p_interface_pedimento_path, p_interface_pedimento_user, p_interface_pedimento_pass,
    p_interface_pedimento_port, p_interface_pedimento_home,
    p_interface_invoice, p_interface_invoice_path, p_interface_invoice_user, p_interface_invoice_pass,
    p_interface_invoice_port, p_interface_invoice_home,
    p_interface_shiper, p_interface_shiper_path, p_interface_shiper_user, p_interface_shiper_pass,
    p_interface_shiper_port, p_interface_shiper_home,
    p_invoice_final_prefix, p_invoice_final_sequence, p_invoice_final_seller, p_invoice_final_place,
    p_invoice_final_incoterm, p_invoice_final_port_lading, p_invoice_final_country, p_invoice_final_manifest,
    p_invoice_virtual_prefix, p_invoice_virtual_sequence, p_invoice_virtual_seller, p_invoice_virtual_place,
    p_invoice_virtual_incoterm, p_invoice_virtual_port_lading, p_invoice_virtual_country, p_invoice_virtual_manifest,
    p_ance_nom, p_ance_prefix, p_ance_address, p_ance_appointment, p_add_value, p_markup,
    p_decimal_precision_calculate, p_decimal_precision_documents)
  ON DUPLICATE KEY UPDATE taxid = p_taxid, buyer = p_buyer, seller = p_seller,
    address_seller_one = p_address_seller_one, address_seller_two = p_address_seller_two, path = p_path,
    smtp_server = p_smtp_server, port = p_port, email_user = p_email_user, email_pass = p_email_pass,
    require_autenticate = p_require_autenticate, expiration_days_nom = p_expiration_days_nom,
    interface_newtable = p_interface_newtable, interface_newtable_path = p_interface_newtable_path,
    interface_newtable_user = p_interface_newtable_user, interface_newtable_pass = p_interface_newtable_pass,
    interface_newtable_port = p_interface_newtable_port, interface_newtable_home = p_interface_newtable_home,
    interface_pedimento = p_interface_pedimento, interface_pedimento_path = p_interface_pedimento_path,
    interface_pedimento_user = p_interface_pedimento_user, interface_pedimento_pass = p_interface_pedimento_pass,
    interface_pedimento_port = p_interface_pedimento_port, interface_pedimento_home = p_interface_pedimento_home,
    interface_invoice = p_interface_invoice, interface_invoice_path = p_interface_invoice_path,
    interface_invoice_user = p_interface_invoice_user, interface_invoice_pass = p_interface_invoice_pass,
    interface_invoice_port = p_interface_invoice_port, interface_invoice_home = p_interface_invoice_home,
    interface_shiper = p_interface_shiper, interface_shiper_path = p_interface_shiper_path,
    interface_shiper_user = p_interface_shiper_user, interface_shiper_pass = p_interface_shiper_pass,
    interface_shiper_port = p_interface_shiper_port, interface_shiper_home = p_interface_shiper_home,
    invoice_final_prefix = p_invoice_final_prefix, invoice_final_sequence = p_invoice_final_sequence,
    invoice_final_seller = p_invoice_final_seller, invoice_final_place = p_invoice_final_place,
    invoice_final_incoterm = p_invoice_final_incoterm, invoice_final_port_lading = p_invoice_final_port_lading,
    invoice_final_country = p_invoice_final_country, invoice_final_manifest = p_invoice_final_manifest,
    invoice_virtual_prefix = p_invoice_virtual_prefix, invoice_virtual_sequence = p_invoice_virtual_sequence,
    invoice_virtual_seller = p_invoice_virtual_seller, invoice_virtual_place = p_invoice_virtual_place,
    invoice_virtual_incoterm = p_invoice_virtual_incoterm, invoice_virtual_port_lading = p_invoice_virtual_port_lading,
    invoice_virtual_country = p_invoice_virtual_country, invoice_virtual_manifest = p_invoice_virtual_manifest,
    ance_nom = p_ance_nom, ance_prefix = p_ance_prefix, ance_address = p_ance_address,
    ance_appointment = p_ance_appointment, add_value = p_add_value, markup = p_markup,
    Decimal_Precision_Calculate = p_decimal_precision_calculate,
    Decimal_Precision_Documents = p_decimal_precision_documents;
END$$

CREATE PROCEDURE Parameters_consultar(IN p_id_parameter BIGINT)
BEGIN
  SELECT * FROM parameters WHERE id_parameter = p_id_parameter;
END$$

CREATE PROCEDURE Parameters_savePrefixVirtual(IN p_id_parameter BIGINT, IN p_invoice_virtual_prefix VARCHAR(20))
BEGIN
  UPDATE parameters SET invoice_virtual_prefix = p_invoice_virtual_prefix WHERE id_parameter = p_id_parameter;
END$$

CREATE PROCEDURE Parameters_update_final_sequence(IN p_id_parameter BIGINT, IN p_invoice_final_sequence BIGINT)
BEGIN
  UPDATE parameters SET invoice_final_sequence = p_invoice_final_sequence WHERE id_parameter = p_id_parameter;
END$$

CREATE PROCEDURE Parameters_update_virtual_sequence(IN p_id_parameter BIGINT, IN p_invoice_virtual_sequence BIGINT)
BEGIN
  UPDATE parameters SET invoice_virtual_sequence = p_invoice_virtual_sequence WHERE id_parameter = p_id_parameter;
END$$

DELIMITER ;

-- == issue 5: lookup catalogues, item master and pricing, NOM certificates ==
-- Tables are named after the classes. Keys 0 on registrar/saveData insert a new row (AUTO_INCREMENT).

CREATE TABLE Country (
  country VARCHAR(10) NOT NULL PRIMARY KEY,
  country_name VARCHAR(100) NOT NULL DEFAULT ''
);

CREATE TABLE CvePedimento (
  ID SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cve_ped VARCHAR(10) NOT NULL DEFAULT '',
  description VARCHAR(250) NOT NULL DEFAULT '',
  active BOOLEAN NOT NULL DEFAULT TRUE
);

CREATE TABLE AduanaSeccion (
  id_aduana SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  aduana_sec VARCHAR(10) NOT NULL DEFAULT '',
  description VARCHAR(250) NOT NULL DEFAULT '',
  active BOOLEAN NOT NULL DEFAULT TRUE
);

CREATE TABLE Incoterms (
  id_term INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  term VARCHAR(10) NOT NULL DEFAULT '',
  description VARCHAR(250) NOT NULL DEFAULT '',
  active BOOLEAN NOT NULL DEFAULT TRUE
);

CREATE TABLE UnitMeasure (
  ID SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_um VARCHAR(10) NOT NULL,
  unit_measure VARCHAR(100) NOT NULL DEFAULT '',
  active BOOLEAN NOT NULL DEFAULT TRUE,
  UNIQUE KEY uk_unitmeasure_id_um (id_um)
);

CREATE TABLE Location (
  id_Loc SMALLINT NOT NULL PRIMARY KEY,
  Location VARCHAR(100) NOT NULL DEFAULT ''
);

CREATE TABLE Warehouse (
  ID_Warehouse BIGINT NOT NULL PRIMARY KEY,
  Warehouse VARCHAR(100) NOT NULL DEFAULT ''
);

CREATE TABLE Destination (
  ID_Dest SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  add1 VARCHAR(250) NOT NULL DEFAULT ''
);

CREATE TABLE TblContribution (
  id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `key` VARCHAR(10) NOT NULL DEFAULT '',
  contribution VARCHAR(100) NOT NULL DEFAULT '',
  abreviacion VARCHAR(20) NOT NULL DEFAULT '',
  level VARCHAR(20) NOT NULL DEFAULT '',
  default_value DECIMAL(18,6) NOT NULL DEFAULT 0,
  default_payment_type BIGINT NOT NULL DEFAULT 0,
  show_in_settlement_box BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE TblPaymentMetod (
  id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `key` VARCHAR(10) NOT NULL DEFAULT '',
  description VARCHAR(250) NOT NULL DEFAULT ''
);

CREATE TABLE Account_sat_product (
  id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  code VARCHAR(20) NOT NULL DEFAULT '',
  name VARCHAR(250) NOT NULL DEFAULT ''
);

CREATE TABLE Account_sat_product_uom (
  id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  code VARCHAR(20) NOT NULL DEFAULT '',
  name VARCHAR(250) NOT NULL DEFAULT ''
);

CREATE TABLE AdjustInventory (
  id_adjust INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  description VARCHAR(250) NOT NULL DEFAULT '',
  type_movement VARCHAR(20) NOT NULL DEFAULT ''
);

CREATE TABLE Commodity (
  id_commodity INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  commodity VARCHAR(100) NOT NULL DEFAULT ''
);

-- Item master: one row per cicode (item code).
CREATE TABLE NewTable (
  id_cicode BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cicode VARCHAR(50) NOT NULL,
  description VARCHAR(250) NOT NULL DEFAULT '',
  um VARCHAR(10) NOT NULL DEFAULT '',
  price DECIMAL(18,6) NOT NULL DEFAULT 0,
  commodity_id INT NOT NULL DEFAULT 0,
  country_id VARCHAR(10) NOT NULL DEFAULT '',
  certificate VARCHAR(100) NOT NULL DEFAULT '',
  tvc DECIMAL(18,6) NOT NULL DEFAULT 0,
  tvc_extended DECIMAL(18,6) NOT NULL DEFAULT 0,
  tvc_markup DECIMAL(18,6) NOT NULL DEFAULT 0,
  price_mxp DECIMAL(18,6) NOT NULL DEFAULT 0,
  expiration_date DATETIME NOT NULL DEFAULT '1753-01-01',
  spanish_description VARCHAR(250) NOT NULL DEFAULT '',
  weight_lbs DECIMAL(18,6) NOT NULL DEFAULT 0,
  weight_kgs DECIMAL(18,6) NOT NULL DEFAULT 0,
  label VARCHAR(100) NOT NULL DEFAULT '',
  reasons VARCHAR(250) NOT NULL DEFAULT '',
  htsus VARCHAR(20) NOT NULL DEFAULT '',
  maintenance VARCHAR(100) NOT NULL DEFAULT '',
  watts VARCHAR(20) NOT NULL DEFAULT '',
  hertz VARCHAR(20) NOT NULL DEFAULT '',
  volts VARCHAR(20) NOT NULL DEFAULT '',
  color VARCHAR(50) NOT NULL DEFAULT '',
  conductor VARCHAR(50) NOT NULL DEFAULT '',
  active BOOLEAN NOT NULL DEFAULT TRUE,
  product_sat_code_id INT NOT NULL DEFAULT 0,
  uom_sat_code_id INT NOT NULL DEFAULT 0,
  product_sat_for_commodity BOOLEAN NOT NULL DEFAULT FALSE,
  uom_sat_for_commodity BOOLEAN NOT NULL DEFAULT FALSE,
  UNIQUE KEY uk_newtable_cicode (cicode)
);

-- Cost factor changes of an item (ChangeTVCFactor).
CREATE TABLE ChangeTVCFactor (
  id_tvc_historic BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cicode_id BIGINT NOT NULL,
  tvc DECIMAL(18,6) NOT NULL DEFAULT 0,
  tvc_extended DECIMAL(18,6) NOT NULL DEFAULT 0,
  tvc_markup DECIMAL(18,6) NOT NULL DEFAULT 0,
  price_mxp DECIMAL(18,6) NOT NULL DEFAULT 0,
  source VARCHAR(50),
  created_by BIGINT NOT NULL DEFAULT 0,
  created_date DATETIME NOT NULL,
  authorized_by BIGINT NOT NULL DEFAULT 0,
  authorized_date DATETIME NOT NULL
);

-- Price-change requests. estatus is the caller's (e.g. pending, authorized, declined, cancelled).
CREATE TABLE HistoryPrice (
  id_historyprice BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  tvc_factor DECIMAL(18,6) NOT NULL DEFAULT 0,
  rate_change DECIMAL(18,6) NOT NULL DEFAULT 0,
  addValue DECIMAL(18,6) NOT NULL DEFAULT 0,
  markUp DECIMAL(18,6) NOT NULL DEFAULT 0,
  newDate_rate DATETIME NOT NULL DEFAULT '1753-01-01',
  applied_to VARCHAR(250) NOT NULL DEFAULT '',
  created_by BIGINT NOT NULL DEFAULT 0,
  create_date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  cancelled_by BIGINT NOT NULL DEFAULT 0,
  cancelled_date DATETIME NOT NULL DEFAULT '1753-01-01',
  authorized_by BIGINT NOT NULL DEFAULT 0,
  authorized_date DATETIME NOT NULL DEFAULT '1753-01-01',
  obs VARCHAR(500) NOT NULL DEFAULT '',
  estatus SMALLINT NOT NULL DEFAULT 0
);

-- NOM certificates; an item names its certificate in NewTable.certificate.
CREATE TABLE CertificateNOM (
  id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  certificate VARCHAR(100) NOT NULL,
  expiration_date DATETIME NOT NULL DEFAULT '1753-01-01',
  created_date DATETIME NOT NULL DEFAULT '1753-01-01',
  active BOOLEAN NOT NULL DEFAULT TRUE,
  release_date DATETIME NOT NULL DEFAULT '1753-01-01'
);

DELIMITER $$

-- Country

CREATE PROCEDURE Country_registrar(IN p_country VARCHAR(10), IN p_country_name VARCHAR(100))
BEGIN
  INSERT INTO Country (country, country_name) VALUES (p_country, p_country_name)
  ON DUPLICATE KEY UPDATE country_name = p_country_name;
END$$

CREATE PROCEDURE Country_consultar(IN p_country VARCHAR(10))
BEGIN
  SELECT country, country_name FROM Country WHERE country = p_country;
END$$

CREATE PROCEDURE Country_eliminar(IN p_country VARCHAR(10))
BEGIN
  DELETE FROM Country WHERE country = p_country;
END$$

CREATE PROCEDURE Country_listarDX()
BEGIN
  SELECT country, country_name FROM Country ORDER BY country;
END$$

-- CvePedimento

CREATE PROCEDURE CvePedimento_registrar(IN p_ID SMALLINT, IN p_cve_ped VARCHAR(10), IN p_description VARCHAR(250),
  IN p_active BOOLEAN)
BEGIN
  INSERT INTO CvePedimento (ID, cve_ped, description, active) VALUES (p_ID, p_cve_ped, p_description, p_active)
  ON DUPLICATE KEY UPDATE cve_ped = p_cve_ped, description = p_description, active = p_active;
END$$

CREATE PROCEDURE CvePedimento_consultar(IN p_ID SMALLINT)
BEGIN
  SELECT ID, cve_ped, description, active FROM CvePedimento WHERE ID = p_ID;
END$$

CREATE PROCEDURE CvePedimento_listarDX()
BEGIN
  SELECT ID, cve_ped, description, active FROM CvePedimento ORDER BY cve_ped;
END$$

CREATE PROCEDURE CvePedimento_Estatus(IN p_ID SMALLINT, IN p_active BOOLEAN)
BEGIN
  UPDATE CvePedimento SET active = p_active WHERE ID = p_ID;
END$$

-- AduanaSeccion

CREATE PROCEDURE AduanaSeccion_registrar(IN p_id_aduana SMALLINT, IN p_aduana_sec VARCHAR(10),
  IN p_description VARCHAR(250), IN p_active BOOLEAN)
BEGIN
  INSERT INTO AduanaSeccion (id_aduana, aduana_sec, description, active)
  VALUES (p_id_aduana, p_aduana_sec, p_description, p_active)
  ON DUPLICATE KEY UPDATE aduana_sec = p_aduana_sec, description = p_description, active = p_active;
END$$

CREATE PROCEDURE AduanaSeccion_consultar(IN p_id_aduana SMALLINT)
BEGIN
  SELECT id_aduana, aduana_sec, description, active FROM AduanaSeccion WHERE id_aduana = p_id_aduana;
END$$

CREATE PROCEDURE AduanaSeccion_listarDx()
BEGIN
  SELECT id_aduana, aduana_sec, description, active FROM AduanaSeccion ORDER BY aduana_sec;
END$$

CREATE PROCEDURE AduanaSeccion_Estatus(IN p_id_aduana SMALLINT, IN p_active BOOLEAN)
BEGIN
  UPDATE AduanaSeccion SET active = p_active WHERE id_aduana = p_id_aduana;
END$$

-- Incoterms: id 0 on consultar lists every term (cargaGral.consultaTerminoVenta).

CREATE PROCEDURE Incoterms_registrar(IN p_id_term INT, IN p_term VARCHAR(10), IN p_description VARCHAR(250),
  IN p_active BOOLEAN)
BEGIN
  INSERT INTO Incoterms (id_term, term, description, active) VALUES (p_id_term, p_term, p_description, p_active)
  ON DUPLICATE KEY UPDATE term = p_term, description = p_description, active = p_active;
END$$

CREATE PROCEDURE Incoterms_Estatus(IN p_id_term INT, IN p_active BOOLEAN)
BEGIN
  UPDATE Incoterms SET active = p_active WHERE id_term = p_id_term;
END$$

CREATE PROCEDURE Incoterms_consultar(IN p_id_term INT)
BEGIN
  SELECT id_term, term, description, active FROM Incoterms WHERE p_id_term = 0 OR id_term = p_id_term;
END$$

CREATE PROCEDURE Incoterms_listarDX()
BEGIN
  SELECT id_term, term, description, active FROM Incoterms ORDER BY term;
END$$

-- UnitMeasure: keyed by id_um.

CREATE PROCEDURE UnitMeasure_registrar(IN p_id_um VARCHAR(10), IN p_unit_measure VARCHAR(100), IN p_active BOOLEAN)
BEGIN
  INSERT INTO UnitMeasure (id_um, unit_measure, active) VALUES (p_id_um, p_unit_measure, p_active)
  ON DUPLICATE KEY UPDATE unit_measure = p_unit_measure, active = p_active;
END$$

CREATE PROCEDURE UnitMeasure_consultar(IN p_id_um VARCHAR(10))
BEGIN
  SELECT ID, id_um, unit_measure, active FROM UnitMeasure WHERE id_um = p_id_um;
END$$

CREATE PROCEDURE UnitMeasure_eliminar(IN p_id_um VARCHAR(10))
BEGIN
  DELETE FROM UnitMeasure WHERE id_um = p_id_um;
END$$

CREATE PROCEDURE UnitMeasure_Estatus(IN p_id_um VARCHAR(10), IN p_active BOOLEAN)
BEGIN
  UPDATE UnitMeasure SET active = p_active WHERE id_um = p_id_um;
END$$

CREATE PROCEDURE UnitMeasure_listarDX()
BEGIN
  SELECT ID, id_um, unit_measure, active FROM UnitMeasure ORDER BY id_um;
END$$

-- Location and Warehouse (read only here)

CREATE PROCEDURE Location_consultar(IN p_id_Loc SMALLINT)
BEGIN
  SELECT id_Loc, Location FROM Location WHERE id_Loc = p_id_Loc;
END$$

CREATE PROCEDURE Location_listarDX()
BEGIN
  SELECT id_Loc, Location FROM Location ORDER BY id_Loc;
END$$

CREATE PROCEDURE Warehouse_consultar(IN p_ID_Warehouse BIGINT)
BEGIN
  SELECT ID_Warehouse, Warehouse FROM Warehouse WHERE ID_Warehouse = p_ID_Warehouse;
END$$

-- Destination: the address is its first line, add1.

CREATE PROCEDURE Destination_consultar(IN p_ID_Dest SMALLINT)
BEGIN
  SELECT ID_Dest, add1, add1 AS address FROM Destination WHERE ID_Dest = p_ID_Dest;
END$$

CREATE PROCEDURE Destination_listarDX()
BEGIN
  SELECT ID_Dest, add1, add1 AS address FROM Destination ORDER BY ID_Dest;
END$$

CREATE PROCEDURE Destination_saveData(IN p_ID_Dest SMALLINT, IN p_add1 VARCHAR(250))
BEGIN
  INSERT INTO Destination (ID_Dest, add1) VALUES (p_ID_Dest, p_add1) ON DUPLICATE KEY UPDATE add1 = p_add1;
END$$

-- TblContribution

CREATE PROCEDURE TblContribution_saveData(IN p_id BIGINT, IN p_key VARCHAR(10), IN p_contribution VARCHAR(100),
  IN p_abreviacion VARCHAR(20), IN p_level VARCHAR(20), IN p_default_value DECIMAL(18,6),
  IN p_default_payment_type BIGINT, IN p_show_in_settlement_box BOOLEAN)
BEGIN
  INSERT INTO TblContribution (id, `key`, contribution, abreviacion, level, default_value, default_payment_type,
    show_in_settlement_box)
  VALUES (p_id, p_key, p_contribution, p_abreviacion, p_level, p_default_value, p_default_payment_type,
    p_show_in_settlement_box)
  ON DUPLICATE KEY UPDATE `key` = p_key, contribution = p_contribution, abreviacion = p_abreviacion,
    level = p_level, default_value = p_default_value, default_payment_type = p_default_payment_type,
    show_in_settlement_box = p_show_in_settlement_box;
END$$

CREATE PROCEDURE TblContribution_delete(IN p_id BIGINT)
BEGIN
  DELETE FROM TblContribution WHERE id = p_id;
END$$

CREATE PROCEDURE TblContribution_listarDX()
BEGIN
  SELECT * FROM TblContribution ORDER BY id;
END$$

CREATE PROCEDURE TblContribution_showResult(IN p_id BIGINT)
BEGIN
  SELECT * FROM TblContribution WHERE id = p_id;
END$$

CREATE PROCEDURE TblContribution_getList()
BEGIN
  SELECT * FROM TblContribution ORDER BY id;
END$$

-- TblPaymentMetod

CREATE PROCEDURE TblPaymentMetod_saveData(IN p_id BIGINT, IN p_key VARCHAR(10), IN p_description VARCHAR(250))
BEGIN
  INSERT INTO TblPaymentMetod (id, `key`, description) VALUES (p_id, p_key, p_description)
  ON DUPLICATE KEY UPDATE `key` = p_key, description = p_description;
END$$

CREATE PROCEDURE TblPaymentMetod_listarDX()
BEGIN
  SELECT id, `key`, description FROM TblPaymentMetod ORDER BY id;
END$$

CREATE PROCEDURE TblPaymentMetod_delete(IN p_id BIGINT)
BEGIN
  DELETE FROM TblPaymentMetod WHERE id = p_id;
END$$

CREATE PROCEDURE TblPaymentMetod_showResult(IN p_id BIGINT)
BEGIN
  SELECT id, `key`, description FROM TblPaymentMetod WHERE id = p_id;
END$$

CREATE PROCEDURE TblPaymentMetod_getList()
BEGIN
  SELECT id, `key`, description FROM TblPaymentMetod ORDER BY id;
END$$

-- Account_sat_product and Account_sat_product_uom

CREATE PROCEDURE Account_sat_product_saveData(IN p_id BIGINT, IN p_code VARCHAR(20), IN p_name VARCHAR(250))
BEGIN
  INSERT INTO Account_sat_product (id, code, name) VALUES (p_id, p_code, p_name)
  ON DUPLICATE KEY UPDATE code = p_code, name = p_name;
END$$

CREATE PROCEDURE Account_sat_product_listarDX()
BEGIN
  SELECT id, code, name FROM Account_sat_product ORDER BY code;
END$$

CREATE PROCEDURE Account_sat_product_showResult(IN p_id BIGINT)
BEGIN
  SELECT id, code, name FROM Account_sat_product WHERE id = p_id;
END$$

CREATE PROCEDURE Account_sat_product_getList()
BEGIN
  SELECT id, code, name FROM Account_sat_product ORDER BY code;
END$$

CREATE PROCEDURE Account_sat_product_uom_saveData(IN p_id BIGINT, IN p_code VARCHAR(20), IN p_name VARCHAR(250))
BEGIN
  INSERT INTO Account_sat_product_uom (id, code, name) VALUES (p_id, p_code, p_name)
  ON DUPLICATE KEY UPDATE code = p_code, name = p_name;
END$$

CREATE PROCEDURE Account_sat_product_uom_listarDX()
BEGIN
  SELECT id, code, name FROM Account_sat_product_uom ORDER BY code;
END$$

CREATE PROCEDURE Account_sat_product_uom_showResult(IN p_id BIGINT)
BEGIN
  SELECT id, code, name FROM Account_sat_product_uom WHERE id = p_id;
END$$

CREATE PROCEDURE Account_sat_product_uom_getList()
BEGIN
  SELECT id, code, name FROM Account_sat_product_uom ORDER BY code;
END$$

-- AdjustInventory

CREATE PROCEDURE AdjustInventory_registrarAjuste(IN p_id_adjust INT, IN p_description VARCHAR(250),
  IN p_type_movement VARCHAR(20))
BEGIN
  INSERT INTO AdjustInventory (id_adjust, description, type_movement) VALUES (p_id_adjust, p_description, p_type_movement)
  ON DUPLICATE KEY UPDATE description = p_description, type_movement = p_type_movement;
END$$

CREATE PROCEDURE AdjustInventory_eliminarAjuste(IN p_id_adjust INT)
BEGIN
  DELETE FROM AdjustInventory WHERE id_adjust = p_id_adjust;
END$$

CREATE PROCEDURE AdjustInventory_consultarAjuste(IN p_id_adjust INT)
BEGIN
  SELECT id_adjust, description, type_movement FROM AdjustInventory WHERE id_adjust = p_id_adjust;
END$$

CREATE PROCEDURE AdjustInventory_listarDX()
BEGIN
  SELECT id_adjust, description, type_movement FROM AdjustInventory ORDER BY id_adjust;
END$$

-- Commodity

CREATE PROCEDURE Commodity_listarDX()
BEGIN
  SELECT id_commodity, commodity FROM Commodity ORDER BY commodity;
END$$

DELIMITER ;

DELIMITER $$

-- NewTable (item master). Balances come from the pedimento details (tblPedimentoDetail, issue 6).

CREATE PROCEDURE NewTable_registrar(IN p_id_cicode BIGINT, IN p_cicode VARCHAR(50), IN p_description VARCHAR(250),
  IN p_um VARCHAR(10), IN p_price DECIMAL(18,6), IN p_commodity_id INT, IN p_country_id VARCHAR(10),
  IN p_certificate VARCHAR(100), IN p_tvc DECIMAL(18,6), IN p_tvc_extended DECIMAL(18,6), IN p_tvc_markup DECIMAL(18,6),
  IN p_price_mxp DECIMAL(18,6), IN p_expiration_date DATETIME, IN p_spanish_description VARCHAR(250),
  IN p_weight_lbs DECIMAL(18,6), IN p_weight_kgs DECIMAL(18,6), IN p_label VARCHAR(100), IN p_reasons VARCHAR(250),
  IN p_htsus VARCHAR(20), IN p_maintenance VARCHAR(100), IN p_watts VARCHAR(20), IN p_hertz VARCHAR(20),
  IN p_volts VARCHAR(20), IN p_color VARCHAR(50), IN p_conductor VARCHAR(50), IN p_active BOOLEAN,
  IN p_product_sat_code_id INT, IN p_uom_sat_code_id INT, IN p_product_sat_for_commodity BOOLEAN,
  IN p_uom_sat_for_commodity BOOLEAN)
BEGIN
  INSERT INTO NewTable (id_cicode, cicode, description, um, price, commodity_id, country_id, certificate, tvc,
    tvc_extended, tvc_markup, price_mxp, expiration_date, spanish_description, weight_lbs, weight_kgs, label,
    reasons, htsus, maintenance, watts, hertz, volts, color, conductor, active, product_sat_code_id,
    uom_sat_code_id, product_sat_for_commodity, uom_sat_for_commodity)
  VALUES (p_id_cicode, p_cicode, p_description, p_um, p_price, p_commodity_id, p_country_id, p_certificate, p_tvc,
    p_tvc_extended, p_tvc_markup, p_price_mxp, p_expiration_date, p_spanish_description, p_weight_lbs,
    p_weight_kgs, p_label, p_reasons, p_htsus, p_maintenance, p_watts, p_hertz, p_volts, p_color, p_conductor,
    p_active, p_product_sat_code_id, p_uom_sat_code_id, p_product_sat_for_commodity, p_uom_sat_for_commodity)
  ON DUPLICATE KEY UPDATE cicode = p_cicode, description = p_description, um = p_um, price = p_price,
    commodity_id = p_commodity_id, country_id = p_country_id, certificate = p_certificate, tvc = p_tvc,
    tvc_extended = p_tvc_extended, tvc_markup = p_tvc_markup, price_mxp = p_price_mxp,
    expiration_date = p_expiration_date, spanish_description = p_spanish_description, weight_lbs = p_weight_lbs,
    weight_kgs = p_weight_kgs, label = p_label, reasons = p_reasons, htsus = p_htsus,
    maintenance = p_maintenance, watts = p_watts, hertz = p_hertz, volts = p_volts, color = p_color,
    conductor = p_conductor, active = p_active, product_sat_code_id = p_product_sat_code_id,
    uom_sat_code_id = p_uom_sat_code_id, product_sat_for_commodity = p_product_sat_for_commodity,
    uom_sat_for_commodity = p_uom_sat_for_commodity;
END$$

-- The extended (electrical and finish) data of the item.
CREATE PROCEDURE NewTable_updateExtends(IN p_id_cicode BIGINT, IN p_maintenance VARCHAR(100), IN p_watts VARCHAR(20),
  IN p_hertz VARCHAR(20), IN p_volts VARCHAR(20), IN p_color VARCHAR(50), IN p_conductor VARCHAR(50))
BEGIN
  UPDATE NewTable SET maintenance = p_maintenance, watts = p_watts, hertz = p_hertz, volts = p_volts,
    color = p_color, conductor = p_conductor
  WHERE id_cicode = p_id_cicode;
END$$

-- Updates the item named by its cicode (as an item feed does) and gives back the updated row.
CREATE PROCEDURE NewTable_updateData(IN p_cicode VARCHAR(50), IN p_description VARCHAR(250), IN p_um VARCHAR(10),
  IN p_price DECIMAL(18,6), IN p_country_id VARCHAR(10), IN p_spanish_description VARCHAR(250),
  IN p_weight_lbs DECIMAL(18,6), IN p_weight_kgs DECIMAL(18,6), IN p_htsus VARCHAR(20))
BEGIN
  UPDATE NewTable SET description = p_description, um = p_um, price = p_price, country_id = p_country_id,
    spanish_description = p_spanish_description, weight_lbs = p_weight_lbs, weight_kgs = p_weight_kgs,
    htsus = p_htsus
  WHERE cicode = p_cicode;
  SELECT * FROM NewTable WHERE cicode = p_cicode;
END$$

CREATE PROCEDURE NewTable_consultar(IN p_id_cicode BIGINT, IN p_cicode VARCHAR(50))
BEGIN
  SELECT * FROM NewTable WHERE id_cicode = p_id_cicode OR cicode = p_cicode;
END$$

CREATE PROCEDURE NewTable_existeItem(IN p_cicode VARCHAR(50))
BEGIN
  SELECT id_cicode FROM NewTable WHERE cicode = p_cicode;
END$$

-- Copies item p_id_cicode as a new item with the code p_cicode.
CREATE PROCEDURE NewTable_copiarCicode(IN p_id_cicode BIGINT, IN p_cicode VARCHAR(50))
BEGIN
  INSERT INTO NewTable (cicode, description, um, price, commodity_id, country_id, certificate, tvc, tvc_extended,
    tvc_markup, price_mxp, expiration_date, spanish_description, weight_lbs, weight_kgs, label, reasons, htsus,
    maintenance, watts, hertz, volts, color, conductor, active, product_sat_code_id, uom_sat_code_id,
    product_sat_for_commodity, uom_sat_for_commodity)
  SELECT p_cicode, description, um, price, commodity_id, country_id, certificate, tvc, tvc_extended, tvc_markup,
    price_mxp, expiration_date, spanish_description, weight_lbs, weight_kgs, label, reasons, htsus, maintenance,
    watts, hertz, volts, color, conductor, active, product_sat_code_id, uom_sat_code_id,
    product_sat_for_commodity, uom_sat_for_commodity
  FROM NewTable WHERE id_cicode = p_id_cicode;
END$$

CREATE PROCEDURE NewTable_eliminar(IN p_id_cicode BIGINT)
BEGIN
  DELETE FROM NewTable WHERE id_cicode = p_id_cicode;
END$$

CREATE PROCEDURE NewTable_updatePrice(IN p_id_cicode BIGINT, IN p_price DECIMAL(18,6), IN p_tvc DECIMAL(18,6),
  IN p_tvc_extended DECIMAL(18,6), IN p_tvc_markup DECIMAL(18,6), IN p_price_mxp DECIMAL(18,6))
BEGIN
  UPDATE NewTable SET price = p_price, tvc = p_tvc, tvc_extended = p_tvc_extended, tvc_markup = p_tvc_markup,
    price_mxp = p_price_mxp
  WHERE id_cicode = p_id_cicode;
END$$

-- An empty cicode lists every item.
CREATE PROCEDURE NewTable_listarDX(IN p_cicode VARCHAR(50))
BEGIN
  SELECT * FROM NewTable WHERE p_cicode = '' OR cicode = p_cicode ORDER BY cicode;
END$$

-- Items waiting for review: not active yet.
CREATE PROCEDURE NewTable_review()
BEGIN
  SELECT * FROM NewTable WHERE active = FALSE ORDER BY cicode;
END$$

-- Every item (or the one cicode) with the balance left on its pedimento details.
CREATE PROCEDURE NewTable_inventory(IN p_cicode VARCHAR(50))
BEGIN
  SELECT n.id_cicode, n.cicode, n.description, n.um, IFNULL(SUM(d.current_balance), 0) AS current_balance
  FROM NewTable n LEFT JOIN tblPedimentoDetail d ON d.cicode_id = n.id_cicode
  WHERE p_cicode = '' OR n.cicode = p_cicode
  GROUP BY n.id_cicode, n.cicode, n.description, n.um ORDER BY n.cicode;
END$$

CREATE PROCEDURE NewTable_MaterialDisponible(IN p_id_cicode BIGINT, IN p_cicode VARCHAR(50))
BEGIN
  SELECT n.id_cicode, n.cicode, n.description, n.um, IFNULL(SUM(d.current_balance), 0) AS current_balance
  FROM NewTable n LEFT JOIN tblPedimentoDetail d ON d.cicode_id = n.id_cicode
  WHERE n.id_cicode = p_id_cicode OR n.cicode = p_cicode
  GROUP BY n.id_cicode, n.cicode, n.description, n.um;
END$$

-- ChangeTVCFactor: keeps the change and applies it to the item.

CREATE PROCEDURE ChangeTVCFactor_registrar(IN p_cicode_id BIGINT, IN p_tvc DECIMAL(18,6),
  IN p_tvc_extended DECIMAL(18,6), IN p_tvc_markup DECIMAL(18,6), IN p_price_mxp DECIMAL(18,6),
  IN p_source VARCHAR(50), IN p_created_by BIGINT, IN p_created_date DATETIME, IN p_authorized_by BIGINT,
  IN p_authorized_date DATETIME)
BEGIN
  INSERT INTO ChangeTVCFactor (cicode_id, tvc, tvc_extended, tvc_markup, price_mxp, source, created_by,
    created_date, authorized_by, authorized_date)
  VALUES (p_cicode_id, p_tvc, p_tvc_extended, p_tvc_markup, p_price_mxp, p_source, p_created_by, p_created_date,
    p_authorized_by, p_authorized_date);
  UPDATE NewTable SET tvc = p_tvc, tvc_extended = p_tvc_extended, tvc_markup = p_tvc_markup, price_mxp = p_price_mxp
  WHERE id_cicode = p_cicode_id;
END$$

-- HistoryPrice: the dates of creation, cancellation and authorization are the server's.

CREATE PROCEDURE HistoryPrice_registrar(IN p_id_historyprice BIGINT, IN p_tvc_factor DECIMAL(18,6),
  IN p_rate_change DECIMAL(18,6), IN p_addValue DECIMAL(18,6), IN p_markUp DECIMAL(18,6), IN p_newDate_rate DATETIME,
  IN p_applied_to VARCHAR(250), IN p_created_by BIGINT, IN p_obs VARCHAR(500), IN p_estatus SMALLINT)
BEGIN
  INSERT INTO HistoryPrice (id_historyprice, tvc_factor, rate_change, addValue, markUp, newDate_rate, applied_to,
    created_by, create_date, obs, estatus)
  VALUES (p_id_historyprice, p_tvc_factor, p_rate_change, p_addValue, p_markUp, p_newDate_rate, p_applied_to,
    p_created_by, NOW(), p_obs, p_estatus)
  ON DUPLICATE KEY UPDATE tvc_factor = p_tvc_factor, rate_change = p_rate_change, addValue = p_addValue,
    markUp = p_markUp, newDate_rate = p_newDate_rate, applied_to = p_applied_to, obs = p_obs, estatus = p_estatus;
END$$

CREATE PROCEDURE HistoryPrice_cancelar(IN p_id_historyprice BIGINT, IN p_cancelled_by BIGINT, IN p_obs VARCHAR(500),
  IN p_estatus SMALLINT)
BEGIN
  UPDATE HistoryPrice SET cancelled_by = p_cancelled_by, cancelled_date = NOW(), obs = p_obs, estatus = p_estatus
  WHERE id_historyprice = p_id_historyprice;
END$$

CREATE PROCEDURE HistoryPrice_autoricedecline(IN p_id_historyprice BIGINT, IN p_authorized_by BIGINT,
  IN p_obs VARCHAR(500), IN p_estatus SMALLINT)
BEGIN
  UPDATE HistoryPrice SET authorized_by = p_authorized_by, authorized_date = NOW(), obs = p_obs, estatus = p_estatus
  WHERE id_historyprice = p_id_historyprice;
END$$

CREATE PROCEDURE HistoryPrice_Consultar(IN p_id_historyprice BIGINT)
BEGIN
  SELECT * FROM HistoryPrice WHERE id_historyprice = p_id_historyprice;
END$$

-- ExplodCicode: where each item went, pedimento line by line; empty text and 1753-01-01 leave a
-- criterion open. The dates bound the pedimento date, both days included.

CREATE PROCEDURE ExplodCicode_applyFilter(IN p_cicode VARCHAR(50), IN p_desc VARCHAR(250), IN p_pedimento VARCHAR(30),
  IN p_invoice VARCHAR(50), IN p_htsus VARCHAR(20), IN p_manifest VARCHAR(50), IN p_orderno VARCHAR(50),
  IN p_apartirde DATETIME, IN p_yhasta DATETIME)
BEGIN
  SELECT n.id_cicode, n.cicode, n.description, n.htsus, p.id_pedimento, p.pedimentoNo, p.pedimentoDate,
    i.invoice, d.id_pedimentodetail, d.quantity, d.current_balance, s.manifest, s.order_invoice
  FROM tblPedimentoDetail d
  JOIN NewTable n ON n.id_cicode = d.cicode_id
  JOIN tblPedimento p ON p.id_pedimento = d.pedimento_id
  LEFT JOIN tblInvoice i ON i.id_invoice = d.invoice_id
  LEFT JOIN tblBackFlush b ON b.pedimentodetail_id = d.id_pedimentodetail
  LEFT JOIN tblShipsetDetail sd ON sd.id_shipsetdetail = b.shipsetdetail_id
  LEFT JOIN tblShipset s ON s.id_shipset = sd.shipset_id
  WHERE (p_cicode = '' OR n.cicode = p_cicode)
    AND (p_desc = '' OR n.description LIKE CONCAT('%', p_desc, '%'))
    AND (p_pedimento = '' OR p.pedimentoNo = p_pedimento)
    AND (p_invoice = '' OR i.invoice = p_invoice)
    AND (p_htsus = '' OR n.htsus = p_htsus)
    AND (p_manifest = '' OR s.manifest = p_manifest)
    AND (p_orderno = '' OR s.order_invoice = p_orderno)
    AND (p_apartirde = '1753-01-01' OR p.pedimentoDate >= p_apartirde)
    AND (p_yhasta = '1753-01-01' OR p.pedimentoDate < p_yhasta + INTERVAL 1 DAY)
  ORDER BY p.pedimentoDate, d.id_pedimentodetail;
END$$

-- CertificateNOM: consultar reads by id, else by certificate; with neither it lists every certificate
-- (CertificateNOMCheck).

CREATE PROCEDURE CertificateNOM_registrar(IN p_id BIGINT, IN p_certificate VARCHAR(100), IN p_expiration_date DATETIME,
  IN p_created_date DATETIME, IN p_active BOOLEAN, IN p_release_date DATETIME)
BEGIN
  INSERT INTO CertificateNOM (id, certificate, expiration_date, created_date, active, release_date)
  VALUES (p_id, p_certificate, p_expiration_date, p_created_date, p_active, p_release_date)
  ON DUPLICATE KEY UPDATE id = LAST_INSERT_ID(id), certificate = p_certificate, expiration_date = p_expiration_date,
    created_date = p_created_date, active = p_active, release_date = p_release_date;
END$$

CREATE PROCEDURE CertificateNOM_cambiarEstatus(IN p_id BIGINT, IN p_active BOOLEAN)
BEGIN
  UPDATE CertificateNOM SET active = p_active WHERE id = p_id;
END$$

CREATE PROCEDURE CertificateNOM_cancelar(IN p_id BIGINT)
BEGIN
  UPDATE CertificateNOM SET active = FALSE WHERE id = p_id;
END$$

-- The open pedimentos (not closed, 8, nor cancelled, 9) holding items under the certificate.
CREATE PROCEDURE CertificateNOM_openPedimento(IN p_certificate VARCHAR(100))
BEGIN
  SELECT DISTINCT p.id_pedimento, p.pedimentoNo, p.pedimentoDate, p.status_id
  FROM tblPedimento p JOIN tblPedimentoDetail d ON d.pedimento_id = p.id_pedimento
  JOIN NewTable n ON n.id_cicode = d.cicode_id
  WHERE n.certificate = p_certificate AND p.status_id NOT IN (8, 9)
  ORDER BY p.pedimentoDate;
END$$

CREATE PROCEDURE CertificateNOM_Existe(IN p_certificate VARCHAR(100))
BEGIN
  SELECT id FROM CertificateNOM WHERE certificate = p_certificate;
END$$

CREATE PROCEDURE CertificateNOM_consultar(IN p_id BIGINT, IN p_certificate VARCHAR(100))
BEGIN
  SELECT id, certificate, expiration_date, created_date, active, release_date FROM CertificateNOM
  WHERE (p_id <> 0 AND id = p_id) OR (p_id = 0 AND (p_certificate = '' OR certificate = p_certificate))
  ORDER BY id;
END$$

-- Active certificates expiring within the warning days of the settings (row 1), or already expired.
CREATE PROCEDURE CertificateNOM_soonExpirateNOMS()
BEGIN
  SELECT id, certificate, expiration_date, created_date, active, release_date FROM CertificateNOM
  WHERE active AND expiration_date <= CURDATE()
    + INTERVAL IFNULL((SELECT expiration_days_nom FROM parameters WHERE id_parameter = 1), 0) DAY
  ORDER BY expiration_date;
END$$

DELIMITER ;

