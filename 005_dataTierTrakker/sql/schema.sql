-- Tables and stored procedures of the data tier (005_dataTierTrakker).
-- Each procedure is named Class_method after the entity class and the method that calls it; it
-- declares the parameters it uses, by the names the class sends. Loaded with the mysql client into
-- a fresh database (see test.sh).

-- == users, roles and permissions, internal mail, notifications, settings ==

CREATE TABLE usuarios (
  id_usuario SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_rol SMALLINT NOT NULL DEFAULT 0,
  Usuario VARCHAR(50) NOT NULL,
  -- The password columns compare byte for byte (case- and accent-exact).
  Password VARCHAR(100) CHARACTER SET utf8mb4 COLLATE utf8mb4_bin NOT NULL DEFAULT '',
  Nombre VARCHAR(100) NOT NULL DEFAULT '',
  ApellidoPaterno VARCHAR(100) NOT NULL DEFAULT '',
  ApellidoMaterno VARCHAR(100) NOT NULL DEFAULT '',
  CorreoElectronico VARCHAR(150) NOT NULL DEFAULT '',
  Cuenta_bloqueada BOOLEAN NOT NULL DEFAULT FALSE,
  PosicionOrganizacional VARCHAR(100) NOT NULL DEFAULT '',
  UsuarioWeb BOOLEAN NOT NULL DEFAULT FALSE,
  -- The last five passwords, Password5 the newest; Password is the one the login checks.
  Password1 VARCHAR(100) CHARACTER SET utf8mb4 COLLATE utf8mb4_bin NOT NULL DEFAULT '',
  Password2 VARCHAR(100) CHARACTER SET utf8mb4 COLLATE utf8mb4_bin NOT NULL DEFAULT '',
  Password3 VARCHAR(100) CHARACTER SET utf8mb4 COLLATE utf8mb4_bin NOT NULL DEFAULT '',
  Password4 VARCHAR(100) CHARACTER SET utf8mb4 COLLATE utf8mb4_bin NOT NULL DEFAULT '',
  Password5 VARCHAR(100) CHARACTER SET utf8mb4 COLLATE utf8mb4_bin NOT NULL DEFAULT '',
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

-- The log (bitacora): what a user did in a module and when. Written by the database's other writers.
CREATE TABLE bitacora (
  id_bitacora INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_usuario SMALLINT NOT NULL,
  id_modulo SMALLINT NOT NULL,
  fecha DATETIME NOT NULL,
  accion VARCHAR(250) NOT NULL DEFAULT ''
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

-- The log of a module (sent in p_id_rol) from the first date (p_usuario) to the end of the last
-- (p_password), with the user's name, oldest first.
CREATE PROCEDURE UsuarioAutentificado_consultarBitacora(IN p_id_rol SMALLINT, IN p_usuario VARCHAR(50),
  IN p_password VARCHAR(100))
BEGIN
  SELECT b.id_bitacora, b.id_usuario, u.Usuario, CONCAT_WS(' ', u.Nombre, u.ApellidoPaterno, u.ApellidoMaterno) AS Nombre,
    b.id_modulo, b.fecha, b.accion
  FROM bitacora b LEFT JOIN usuarios u ON u.id_usuario = b.id_usuario
  WHERE b.id_modulo = p_id_rol AND b.fecha >= DATE(p_usuario) AND b.fecha < DATE(p_password) + INTERVAL 1 DAY
  ORDER BY b.fecha, b.id_bitacora;
END$$

-- Over the same log, module and dates: one row per user with the number of entries.
CREATE PROCEDURE UsuarioAutentificado_performance(IN p_id_rol SMALLINT, IN p_usuario VARCHAR(50),
  IN p_password VARCHAR(100))
BEGIN
  SELECT b.id_usuario, u.Usuario, CONCAT_WS(' ', u.Nombre, u.ApellidoPaterno, u.ApellidoMaterno) AS Nombre,
    COUNT(*) AS entradas
  FROM bitacora b LEFT JOIN usuarios u ON u.id_usuario = b.id_usuario
  WHERE b.id_modulo = p_id_rol AND b.fecha >= DATE(p_usuario) AND b.fecha < DATE(p_password) + INTERVAL 1 DAY
  GROUP BY b.id_usuario, u.Usuario, u.Nombre, u.ApellidoPaterno, u.ApellidoMaterno
  ORDER BY b.id_usuario;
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

-- == lookup catalogues, item master and pricing, NOM certificates ==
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

-- By id, or with id 0 by section code (the pedimento import looks the code up).
CREATE PROCEDURE AduanaSeccion_consultar(IN p_id_aduana SMALLINT, IN p_aduana_sec VARCHAR(10))
BEGIN
  SELECT id_aduana, aduana_sec, description, active FROM AduanaSeccion
  WHERE (p_id_aduana <> 0 AND id_aduana = p_id_aduana) OR (p_id_aduana = 0 AND aduana_sec = p_aduana_sec);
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

-- By id, or with id 0 by key (the pedimento import looks the key up).
CREATE PROCEDURE TblContribution_showResult(IN p_id BIGINT, IN p_key VARCHAR(10))
BEGIN
  SELECT * FROM TblContribution WHERE (p_id <> 0 AND id = p_id) OR (p_id = 0 AND `key` = p_key);
END$$

-- The contributions printed in a pedimento's settlement box.
CREATE PROCEDURE TblContribution_stampPedimento()
BEGIN
  SELECT * FROM TblContribution WHERE show_in_settlement_box ORDER BY id;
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

-- By id, or with id 0 by key (the pedimento import looks the key up).
CREATE PROCEDURE TblPaymentMetod_showResult(IN p_id BIGINT, IN p_key VARCHAR(10))
BEGIN
  SELECT id, `key`, description FROM TblPaymentMetod WHERE (p_id <> 0 AND id = p_id) OR (p_id = 0 AND `key` = p_key);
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

-- NewTable (item master). Balances come from the pedimento details (tblPedimentoDetail).

-- A new item takes all its data; saving an item that exists leaves its extended data (maintenance,
-- watts, hertz, volts, color, conductor) as it is: consultar does not load it, updateExtends writes it.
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
    weight_kgs = p_weight_kgs, label = p_label, reasons = p_reasons, htsus = p_htsus, active = p_active,
    product_sat_code_id = p_product_sat_code_id,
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

-- == pedimentos (Pedimento, PedimentoDetail, PedimentoContribution, PedimentoAttachment) ==
-- Pedimento status_id: 5 = imported (set by import_julian_pedimento), 8 = closed (BackFlush.cerrarPedimentos:
-- nothing left to discharge), 9 = cancelled (Pedimento.cancelar). An open pedimento is any other status.

CREATE TABLE tblPedimento (
  id_pedimento BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pedimentoNo VARCHAR(30) NOT NULL DEFAULT '',
  pedimentoDate DATETIME NOT NULL,
  aduana_id INT NOT NULL DEFAULT 0,
  cve_docto VARCHAR(10) NOT NULL DEFAULT '',
  adv DECIMAL(18,4) NOT NULL DEFAULT 0,
  dta DECIMAL(18,4) NOT NULL DEFAULT 0,
  iva DECIMAL(18,4) NOT NULL DEFAULT 0,
  preval DECIMAL(18,4) NOT NULL DEFAULT 0,
  status_id SMALLINT NOT NULL DEFAULT 0,
  value_us_dlls DECIMAL(18,4) NOT NULL DEFAULT 0,
  customs_value DECIMAL(18,4) NOT NULL DEFAULT 0,
  rate_change DECIMAL(18,6) NOT NULL DEFAULT 0,
  value_contrib DECIMAL(18,4) NOT NULL DEFAULT 0,
  origin_julian_file VARCHAR(500) NOT NULL DEFAULT '',
  ance_request BOOLEAN NOT NULL DEFAULT 0,
  ance_request_date DATETIME NULL,
  ance_initial_reference VARCHAR(50) NOT NULL DEFAULT '',
  ance_final_reference VARCHAR(50) NOT NULL DEFAULT '',
  ance_response BOOLEAN NOT NULL DEFAULT 0,
  ance_response_date DATETIME NULL,
  KEY ix_pedimento_no (pedimentoNo)
);

CREATE TABLE tblPedimentoDetail (
  id_pedimentodetail BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pedimento_id BIGINT NOT NULL DEFAULT 0,
  invoice_id BIGINT NOT NULL DEFAULT 0,
  invoice_detail_id BIGINT NOT NULL DEFAULT 0,
  cicode_id BIGINT NOT NULL DEFAULT 0,
  quantity BIGINT NOT NULL DEFAULT 0,
  current_balance BIGINT NOT NULL DEFAULT 0,
  estatus SMALLINT NOT NULL DEFAULT 0,
  original_quantity BIGINT NOT NULL DEFAULT 0,
  transfered_price DECIMAL(18,4) NOT NULL DEFAULT 0,
  original_price DECIMAL(18,4) NOT NULL DEFAULT 0,
  unit_measure_id VARCHAR(10) NOT NULL DEFAULT '',
  invoice_id_original BIGINT NOT NULL DEFAULT 0,
  KEY ix_pedimentodetail_ped (pedimento_id),
  KEY ix_pedimentodetail_cicode (cicode_id)
);

-- Import invoices the pedimento details point at (invoice_id); no class of the data tier writes them.
CREATE TABLE tblInvoice (
  id_invoice BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  invoice VARCHAR(50) NOT NULL DEFAULT '',
  invoice_date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE tblPedimentoContribution (
  id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_pedimento BIGINT NOT NULL DEFAULT 0,
  contribution BIGINT NOT NULL DEFAULT 0,
  payment_type BIGINT NOT NULL DEFAULT 0,
  amount DECIMAL(18,4) NOT NULL DEFAULT 0,
  KEY ix_pedcontrib_ped (id_pedimento)
);

CREATE TABLE tblPedimentoAttachment (
  id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  origin VARCHAR(50) NOT NULL DEFAULT '',
  origin_id BIGINT NOT NULL DEFAULT 0,
  docto LONGBLOB NULL,
  created_by BIGINT NOT NULL DEFAULT 0,
  created_date DATETIME NOT NULL,
  modify_by BIGINT NOT NULL DEFAULT 0,
  modify_date DATETIME NULL,
  obs VARCHAR(500) NOT NULL DEFAULT '',
  content_type VARCHAR(100) NOT NULL DEFAULT '',
  name VARCHAR(255) NOT NULL DEFAULT '',
  KEY ix_pedattach_origin (origin, origin_id)
);

DELIMITER $$

CREATE PROCEDURE Pedimento_registrar(IN p_id_pedimento BIGINT, IN p_pedimentoNo VARCHAR(30), IN p_pedimentoDate DATETIME,
  IN p_aduana_id INT, IN p_adv DECIMAL(18,4), IN p_dta DECIMAL(18,4), IN p_iva DECIMAL(18,4), IN p_preval DECIMAL(18,4),
  IN p_status_id SMALLINT, IN p_cve_ped VARCHAR(10), IN p_value_us_dlls DECIMAL(18,4), IN p_customs_value DECIMAL(18,4),
  IN p_rate_change DECIMAL(18,6), IN p_value_contrib DECIMAL(18,4), IN p_origin_julian_file VARCHAR(500))
BEGIN
  IF p_id_pedimento = 0 THEN
    INSERT INTO tblPedimento (pedimentoNo, pedimentoDate, aduana_id, cve_docto, adv, dta, iva, preval, status_id,
      value_us_dlls, customs_value, rate_change, value_contrib, origin_julian_file)
    VALUES (p_pedimentoNo, p_pedimentoDate, p_aduana_id, p_cve_ped, p_adv, p_dta, p_iva, p_preval, p_status_id,
      p_value_us_dlls, p_customs_value, p_rate_change, p_value_contrib, p_origin_julian_file);
  ELSE
    UPDATE tblPedimento SET pedimentoNo = p_pedimentoNo, pedimentoDate = p_pedimentoDate, aduana_id = p_aduana_id,
      cve_docto = p_cve_ped, adv = p_adv, dta = p_dta, iva = p_iva, preval = p_preval, status_id = p_status_id,
      value_us_dlls = p_value_us_dlls, customs_value = p_customs_value, rate_change = p_rate_change,
      value_contrib = p_value_contrib, origin_julian_file = p_origin_julian_file
    WHERE id_pedimento = p_id_pedimento;
    DO LAST_INSERT_ID(p_id_pedimento);
  END IF;
END$$

CREATE PROCEDURE Pedimento_consultar(IN p_id_pedimento BIGINT, IN p_pedimentoNo VARCHAR(30))
BEGIN
  SELECT * FROM tblPedimento
  WHERE (p_id_pedimento <> 0 AND id_pedimento = p_id_pedimento) OR (p_id_pedimento = 0 AND pedimentoNo = p_pedimentoNo);
END$$

CREATE PROCEDURE Pedimento_cambiarEstatus(IN p_id_pedimento BIGINT, IN p_status_id SMALLINT)
BEGIN
  UPDATE tblPedimento SET status_id = p_status_id WHERE id_pedimento = p_id_pedimento;
END$$

CREATE PROCEDURE Pedimento_cancelar(IN p_id_pedimento BIGINT)
BEGIN
  UPDATE tblPedimento SET status_id = 9 WHERE id_pedimento = p_id_pedimento;
END$$

CREATE PROCEDURE Pedimento_openPedimento()
BEGIN
  SELECT id_pedimento, pedimentoNo, pedimentoDate, aduana_id, cve_docto, status_id, value_us_dlls, customs_value
  FROM tblPedimento WHERE status_id NOT IN (8, 9) ORDER BY pedimentoDate, id_pedimento;
END$$

CREATE PROCEDURE Pedimento_Existe(IN p_pedimentoNo VARCHAR(30))
BEGIN
  SELECT id_pedimento, pedimentoNo, status_id FROM tblPedimento WHERE pedimentoNo = p_pedimentoNo;
END$$

-- The request marks the pedimento as sent to ANCE and returns the lines that go in it.
CREATE PROCEDURE Pedimento_AnceRequest(IN p_id_pedimento BIGINT)
BEGIN
  UPDATE tblPedimento SET ance_request = 1, ance_request_date = NOW() WHERE id_pedimento = p_id_pedimento;
  SELECT p.id_pedimento, p.pedimentoNo, p.pedimentoDate, d.id_pedimentodetail, d.invoice_id AS id_invoice,
    d.cicode_id, n.cicode, n.description, n.certificate, d.quantity, d.unit_measure_id
  FROM tblPedimento p JOIN tblPedimentoDetail d ON d.pedimento_id = p.id_pedimento
  LEFT JOIN NewTable n ON n.id_cicode = d.cicode_id
  WHERE p.id_pedimento = p_id_pedimento ORDER BY d.id_pedimentodetail;
END$$

CREATE PROCEDURE Pedimento_AnceReference(IN p_id_pedimento BIGINT, IN p_ance_initial_reference VARCHAR(50),
  IN p_ance_final_reference VARCHAR(50))
BEGIN
  UPDATE tblPedimento SET ance_initial_reference = p_ance_initial_reference, ance_final_reference = p_ance_final_reference
  WHERE id_pedimento = p_id_pedimento;
END$$

CREATE PROCEDURE Pedimento_AnceResponse(IN p_id_pedimento BIGINT, IN p_ance_response BOOLEAN)
BEGIN
  UPDATE tblPedimento SET ance_response = p_ance_response, ance_response_date = NOW() WHERE id_pedimento = p_id_pedimento;
END$$

CREATE PROCEDURE Pedimento_ance_references(IN p_id_pedimento BIGINT)
BEGIN
  SELECT ance_initial_reference, ance_final_reference FROM tblPedimento WHERE id_pedimento = p_id_pedimento;
END$$

-- Pedimentos requested to ANCE that hold their references and wait for the response, one row per invoice.
CREATE PROCEDURE Pedimento_ance_pedimento_send()
BEGIN
  SELECT DISTINCT p.id_pedimento, p.pedimentoNo, p.pedimentoDate, p.ance_initial_reference, p.ance_final_reference,
    d.invoice_id AS id_invoice
  FROM tblPedimento p JOIN tblPedimentoDetail d ON d.pedimento_id = p.id_pedimento
  WHERE p.ance_request = 1 AND p.ance_response = 0 AND p.ance_initial_reference <> ''
  ORDER BY p.id_pedimento, d.invoice_id;
END$$

CREATE PROCEDURE PedimentoDetail_registrar(IN p_id_pedimentodetail BIGINT, IN p_pedimento_id BIGINT, IN p_invoice_id BIGINT,
  IN p_invoice_detail_id BIGINT, IN p_cicode_id BIGINT, IN p_quantity BIGINT, IN p_current_balance BIGINT,
  IN p_estatus SMALLINT, IN p_original_quantity BIGINT, IN p_transfered_price DECIMAL(18,4), IN p_original_price DECIMAL(18,4),
  IN p_unit_measure_id VARCHAR(10), IN p_invoice_id_original BIGINT)
BEGIN
  IF p_id_pedimentodetail = 0 THEN
    INSERT INTO tblPedimentoDetail (pedimento_id, invoice_id, invoice_detail_id, cicode_id, quantity, current_balance,
      estatus, original_quantity, transfered_price, original_price, unit_measure_id, invoice_id_original)
    VALUES (p_pedimento_id, p_invoice_id, p_invoice_detail_id, p_cicode_id, p_quantity, p_current_balance,
      p_estatus, p_original_quantity, p_transfered_price, p_original_price, IFNULL(p_unit_measure_id, ''), p_invoice_id_original);
  ELSE
    UPDATE tblPedimentoDetail SET pedimento_id = p_pedimento_id, invoice_id = p_invoice_id, invoice_detail_id = p_invoice_detail_id,
      cicode_id = p_cicode_id, quantity = p_quantity, current_balance = p_current_balance, estatus = p_estatus,
      original_quantity = p_original_quantity, transfered_price = p_transfered_price, original_price = p_original_price,
      unit_measure_id = IFNULL(p_unit_measure_id, ''), invoice_id_original = p_invoice_id_original
    WHERE id_pedimentodetail = p_id_pedimentodetail;
  END IF;
END$$

CREATE PROCEDURE PedimentoDetail_Consultar(IN p_pedimento_id BIGINT)
BEGIN
  SELECT d.*, n.cicode, n.description, i.invoice
  FROM tblPedimentoDetail d LEFT JOIN NewTable n ON n.id_cicode = d.cicode_id
  LEFT JOIN tblInvoice i ON i.id_invoice = d.invoice_id
  WHERE d.pedimento_id = p_pedimento_id ORDER BY d.id_pedimentodetail;
END$$

CREATE PROCEDURE PedimentoDetail_Facturas(IN p_pedimento_id BIGINT)
BEGIN
  SELECT d.invoice_id AS id_invoice, MAX(i.invoice) AS invoice, MAX(i.invoice_date) AS invoice_date,
    SUM(d.quantity) AS quantity, SUM(d.current_balance) AS current_balance
  FROM tblPedimentoDetail d LEFT JOIN tblInvoice i ON i.id_invoice = d.invoice_id
  WHERE d.pedimento_id = p_pedimento_id GROUP BY d.invoice_id ORDER BY d.invoice_id;
END$$

-- deleteData removes one row by id, or with id 0 every duty of the pedimento (as the import does).
CREATE PROCEDURE PedimentoContribution_deleteData(IN p_id BIGINT, IN p_id_pedimento BIGINT)
BEGIN
  DELETE FROM tblPedimentoContribution
  WHERE (p_id <> 0 AND id = p_id) OR (p_id = 0 AND id_pedimento = p_id_pedimento);
END$$

CREATE PROCEDURE PedimentoContribution_saveData(IN p_id BIGINT, IN p_id_pedimento BIGINT, IN p_contribution BIGINT,
  IN p_payment_type BIGINT, IN p_amount DECIMAL(18,4))
BEGIN
  IF p_id = 0 THEN
    INSERT INTO tblPedimentoContribution (id_pedimento, contribution, payment_type, amount)
    VALUES (p_id_pedimento, p_contribution, p_payment_type, p_amount);
  ELSE
    UPDATE tblPedimentoContribution SET id_pedimento = p_id_pedimento, contribution = p_contribution,
      payment_type = p_payment_type, amount = p_amount WHERE id = p_id;
  END IF;
END$$

CREATE PROCEDURE PedimentoContribution_listarDX(IN p_id_pedimento BIGINT)
BEGIN
  SELECT id, id_pedimento, contribution, payment_type, amount FROM tblPedimentoContribution
  WHERE id_pedimento = p_id_pedimento ORDER BY id;
END$$

CREATE PROCEDURE PedimentoContribution_showResult(IN p_id BIGINT)
BEGIN
  SELECT id, id_pedimento, contribution, payment_type, amount FROM tblPedimentoContribution WHERE id = p_id;
END$$

CREATE PROCEDURE PedimentoContribution_getList(IN p_id_pedimento BIGINT)
BEGIN
  SELECT id, id_pedimento, contribution, payment_type, amount FROM tblPedimentoContribution
  WHERE id_pedimento = p_id_pedimento ORDER BY id;
END$$

CREATE PROCEDURE PedimentoAttachment_registrar(IN p_id BIGINT, IN p_origin VARCHAR(50), IN p_origin_id BIGINT, IN p_docto LONGBLOB,
  IN p_created_by BIGINT, IN p_created_date DATETIME, IN p_modify_by BIGINT, IN p_modify_date DATETIME, IN p_obs VARCHAR(500),
  IN p_content_type VARCHAR(100), IN p_name VARCHAR(255))
BEGIN
  IF p_id = 0 THEN
    INSERT INTO tblPedimentoAttachment (origin, origin_id, docto, created_by, created_date, modify_by, modify_date, obs, content_type, name)
    VALUES (p_origin, p_origin_id, p_docto, p_created_by, p_created_date, p_modify_by, p_modify_date, p_obs, p_content_type, p_name);
  ELSE
    UPDATE tblPedimentoAttachment SET origin = p_origin, origin_id = p_origin_id, docto = p_docto, modify_by = p_modify_by,
      modify_date = p_modify_date, obs = p_obs, content_type = p_content_type, name = p_name
    WHERE id = p_id;
  END IF;
END$$

CREATE PROCEDURE PedimentoAttachment_consultar(IN p_id BIGINT)
BEGIN
  SELECT id, origin, origin_id, created_by, created_date, modify_by, modify_date, obs, content_type, name
  FROM tblPedimentoAttachment WHERE id = p_id;
END$$

-- image_icon: 1 = picture, 2 = PDF, 0 = any other document.
CREATE PROCEDURE PedimentoAttachment_getList(IN p_origin VARCHAR(50), IN p_origin_id BIGINT)
BEGIN
  SELECT id, content_type, name,
    CASE WHEN content_type LIKE 'image/%' THEN 1 WHEN content_type LIKE '%pdf%' THEN 2 ELSE 0 END AS image_icon
  FROM tblPedimentoAttachment WHERE origin = p_origin AND origin_id = p_origin_id ORDER BY id;
END$$

DELIMITER ;

-- == pedimento import logs (Interfaz_logs) ==

CREATE TABLE tblInterfaz_logs (
  id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  origin VARCHAR(50) NOT NULL DEFAULT '',
  source VARCHAR(255) NOT NULL DEFAULT '',
  filename VARCHAR(500) NOT NULL DEFAULT '',
  process_date DATETIME NOT NULL,
  process_by BIGINT NOT NULL DEFAULT 0,
  error_log TEXT NOT NULL
);

DELIMITER $$

CREATE PROCEDURE Interfaz_logs_registrar(IN p_id BIGINT, IN p_origin VARCHAR(50), IN p_source VARCHAR(255), IN p_filename VARCHAR(500),
  IN p_process_date DATETIME, IN p_process_by BIGINT, IN p_error_log TEXT)
BEGIN
  IF p_id = 0 THEN
    INSERT INTO tblInterfaz_logs (origin, source, filename, process_date, process_by, error_log)
    VALUES (IFNULL(p_origin, ''), p_source, p_filename, p_process_date, p_process_by, p_error_log);
  ELSE
    UPDATE tblInterfaz_logs SET origin = IFNULL(p_origin, ''), source = p_source, filename = p_filename,
      process_date = p_process_date, process_by = p_process_by, error_log = p_error_log
    WHERE id = p_id;
  END IF;
END$$

-- By id, or with id 0 the latest entry for the file name.
CREATE PROCEDURE Interfaz_logs_consultar(IN p_id BIGINT, IN p_filename VARCHAR(500))
BEGIN
  SELECT id, origin, source, filename, process_date, process_by, error_log FROM tblInterfaz_logs
  WHERE (p_id <> 0 AND id = p_id) OR (p_id = 0 AND filename = p_filename) ORDER BY id DESC;
END$$

DELIMITER ;

-- == inventory adjustment (InventoryAdjust, AjustarInventario, AjusteInventario) ==
-- AjusteInventario.type_movement: 1 = entry (adds the quantity to the pedimento detail's balance),
-- 2 = exit (takes it off); any other value only records the move.

CREATE TABLE tblStockMove (
  id_stock_move BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_pedimentodetail BIGINT NOT NULL DEFAULT 0,
  quantity BIGINT NOT NULL DEFAULT 0,
  trans_date DATETIME NOT NULL,
  type_movement SMALLINT NOT NULL DEFAULT 0,
  comment VARCHAR(500) NOT NULL DEFAULT '',
  id_adjust INT NOT NULL DEFAULT 0,
  created_by BIGINT NOT NULL DEFAULT 0,
  created_date DATETIME NOT NULL,
  authorized_by BIGINT NOT NULL DEFAULT 0,
  authorized_date DATETIME NOT NULL,
  status VARCHAR(20) NOT NULL DEFAULT '',
  reason VARCHAR(500) NOT NULL DEFAULT '',
  price DECIMAL(18,4) NOT NULL DEFAULT 0,
  KEY ix_stockmove_detail (id_pedimentodetail)
);

DELIMITER $$

-- The parameters of InventoryAdjust carry no p_ prefix; columns are always written with their table alias.
CREATE PROCEDURE InventoryAdjust_buscarCicode(IN cicode VARCHAR(50), IN description VARCHAR(255))
BEGIN
  SELECT n.id_cicode, n.cicode, n.description, n.um, IFNULL(SUM(d.current_balance), 0) AS current_balance
  FROM NewTable n LEFT JOIN tblPedimentoDetail d ON d.cicode_id = n.id_cicode
  WHERE n.cicode LIKE CONCAT('%', cicode, '%') AND n.description LIKE CONCAT('%', description, '%')
  GROUP BY n.id_cicode, n.cicode, n.description, n.um ORDER BY n.cicode;
END$$

CREATE PROCEDURE InventoryAdjust_buscarPedimentos(IN id_cicode BIGINT)
BEGIN
  SELECT p.id_pedimento, p.pedimentoNo, p.pedimentoDate, SUM(d.current_balance) AS current_balance
  FROM tblPedimentoDetail d JOIN tblPedimento p ON p.id_pedimento = d.pedimento_id
  WHERE d.cicode_id = id_cicode
  GROUP BY p.id_pedimento, p.pedimentoNo, p.pedimentoDate ORDER BY p.pedimentoDate, p.id_pedimento;
END$$

CREATE PROCEDURE InventoryAdjust_FacturasImportacion(IN id_pedimento BIGINT, IN id_cicode BIGINT)
BEGIN
  SELECT d.invoice_id AS id_invoice, MAX(i.invoice) AS invoice, SUM(d.quantity) AS quantity,
    SUM(d.current_balance) AS current_balance
  FROM tblPedimentoDetail d LEFT JOIN tblInvoice i ON i.id_invoice = d.invoice_id
  WHERE d.pedimento_id = id_pedimento AND (id_cicode = 0 OR d.cicode_id = id_cicode)
  GROUP BY d.invoice_id ORDER BY d.invoice_id;
END$$

CREATE PROCEDURE AjustarInventario_cicode(IN p_id_cicode BIGINT)
BEGIN
  SELECT n.id_cicode, n.cicode, n.description, n.um, IFNULL(SUM(d.current_balance), 0) AS current_balance
  FROM NewTable n LEFT JOIN tblPedimentoDetail d ON d.cicode_id = n.id_cicode
  WHERE n.id_cicode = p_id_cicode GROUP BY n.id_cicode, n.cicode, n.description, n.um;
END$$

CREATE PROCEDURE AjustarInventario_pedimento(IN p_id_cicode BIGINT)
BEGIN
  SELECT p.id_pedimento, p.pedimentoNo, p.pedimentoDate, SUM(d.current_balance) AS current_balance
  FROM tblPedimentoDetail d JOIN tblPedimento p ON p.id_pedimento = d.pedimento_id
  WHERE d.cicode_id = p_id_cicode
  GROUP BY p.id_pedimento, p.pedimentoNo, p.pedimentoDate ORDER BY p.pedimentoDate, p.id_pedimento;
END$$

CREATE PROCEDURE AjustarInventario_invoice(IN p_id_cicode BIGINT, IN p_id_pedimento BIGINT)
BEGIN
  SELECT d.invoice_id AS id_invoice, MAX(i.invoice) AS invoice, SUM(d.current_balance) AS current_balance
  FROM tblPedimentoDetail d LEFT JOIN tblInvoice i ON i.id_invoice = d.invoice_id
  WHERE d.cicode_id = p_id_cicode AND d.pedimento_id = p_id_pedimento
  GROUP BY d.invoice_id ORDER BY d.invoice_id;
END$$

CREATE PROCEDURE AjustarInventario_detallePedimento(IN p_id_cicode BIGINT, IN p_id_pedimento BIGINT, IN p_id_invoice BIGINT)
BEGIN
  SELECT id_pedimentodetail, current_balance FROM tblPedimentoDetail
  WHERE cicode_id = p_id_cicode AND pedimento_id = p_id_pedimento AND invoice_id = p_id_invoice
  ORDER BY id_pedimentodetail;
END$$

CREATE PROCEDURE AjusteInventario_registrar(IN p_id_stock_move BIGINT, IN p_id_pedimentodetail BIGINT, IN p_quantity BIGINT,
  IN p_trans_date DATETIME, IN p_type_movement SMALLINT, IN p_comment VARCHAR(500), IN p_id_adjust INT, IN p_created_by BIGINT,
  IN p_created_date DATETIME, IN p_authorized_by BIGINT, IN p_authorized_date DATETIME, IN p_status VARCHAR(20),
  IN p_reason VARCHAR(500), IN p_price DECIMAL(18,4))
BEGIN
  IF p_id_stock_move = 0 THEN
    INSERT INTO tblStockMove (id_pedimentodetail, quantity, trans_date, type_movement, comment, id_adjust, created_by,
      created_date, authorized_by, authorized_date, status, reason, price)
    VALUES (p_id_pedimentodetail, p_quantity, p_trans_date, p_type_movement, IFNULL(p_comment, ''), p_id_adjust, p_created_by,
      p_created_date, p_authorized_by, p_authorized_date, IFNULL(p_status, ''), IFNULL(p_reason, ''), p_price);
    UPDATE tblPedimentoDetail
    SET current_balance = current_balance + CASE p_type_movement WHEN 1 THEN p_quantity WHEN 2 THEN -p_quantity ELSE 0 END
    WHERE id_pedimentodetail = p_id_pedimentodetail;
  ELSE
    UPDATE tblStockMove SET trans_date = p_trans_date, comment = IFNULL(p_comment, ''), id_adjust = p_id_adjust,
      authorized_by = p_authorized_by, authorized_date = p_authorized_date, status = IFNULL(p_status, ''),
      reason = IFNULL(p_reason, ''), price = p_price
    WHERE id_stock_move = p_id_stock_move;
  END IF;
END$$

DELIMITER ;

-- == shipping (Shipset, ShipsetDetail, BackFlush, ShipTo, TblShipToAddress) ==
-- A shipset's status is OPEN until Shipset.export makes it EXPORTED. BackFlush.descargar spreads a shipped
-- line over the oldest open pedimento details of its item that still have balance (first in, first out) and
-- records the pending discharge; update_balance takes the pending discharges of the line off the balances;
-- cerrarPedimentos closes (status 8) the pedimentos whose details have no balance left.

CREATE TABLE tblShipset (
  id_shipset BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  shipto_address_id BIGINT NOT NULL DEFAULT 0,
  manifest VARCHAR(50) NOT NULL DEFAULT '',
  order_invoice VARCHAR(50) NOT NULL DEFAULT '',
  warehouse_id BIGINT NOT NULL DEFAULT 0,
  shipto_id BIGINT NOT NULL DEFAULT 0,
  invoice VARCHAR(50) NOT NULL DEFAULT '',
  shipset_date DATETIME NOT NULL,
  status VARCHAR(20) NOT NULL DEFAULT 'OPEN',
  KEY ix_shipset_manifest (manifest),
  KEY ix_shipset_order (order_invoice)
);

CREATE TABLE tblShipsetDetail (
  id_shipsetdetail BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  shipset_id BIGINT NOT NULL DEFAULT 0,
  cicode_id BIGINT NOT NULL DEFAULT 0,
  quantity BIGINT NOT NULL DEFAULT 0,
  exported BOOLEAN NOT NULL DEFAULT 0,
  KEY ix_shipsetdetail_shipset (shipset_id)
);

CREATE TABLE tblBackFlush (
  id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  shipsetdetail_id BIGINT NOT NULL DEFAULT 0,
  pedimentodetail_id BIGINT NOT NULL DEFAULT 0,
  cicode_id BIGINT NOT NULL DEFAULT 0,
  quantity BIGINT NOT NULL DEFAULT 0,
  applied BOOLEAN NOT NULL DEFAULT 0,
  created_by SMALLINT NOT NULL DEFAULT 0,
  created_date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY ix_backflush_line (shipsetdetail_id),
  KEY ix_backflush_detail (pedimentodetail_id)
);

CREATE TABLE tblShipTo (
  id_shipto BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  shipto_name VARCHAR(150) NOT NULL DEFAULT '',
  address_one VARCHAR(150) NOT NULL DEFAULT '',
  address_two VARCHAR(150) NOT NULL DEFAULT '',
  addresss_three VARCHAR(150) NOT NULL DEFAULT '',
  city VARCHAR(80) NOT NULL DEFAULT '',
  state VARCHAR(80) NOT NULL DEFAULT '',
  zip VARCHAR(20) NOT NULL DEFAULT ''
);

CREATE TABLE tblShipToAddress (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  shipto_id BIGINT NOT NULL DEFAULT 0,
  address_one VARCHAR(150) NOT NULL DEFAULT '',
  address_two VARCHAR(150) NOT NULL DEFAULT '',
  address_three VARCHAR(150) NOT NULL DEFAULT '',
  city VARCHAR(80) NOT NULL DEFAULT '',
  state VARCHAR(80) NOT NULL DEFAULT '',
  zip_code VARCHAR(20) NOT NULL DEFAULT '',
  KEY ix_shiptoaddress_shipto (shipto_id)
);

DELIMITER $$

CREATE PROCEDURE Shipset_Existe(IN p_manifest VARCHAR(50))
BEGIN
  SELECT id_shipset, manifest, order_invoice FROM tblShipset WHERE manifest = p_manifest ORDER BY id_shipset;
END$$

CREATE PROCEDURE Shipset_ExistOrder(IN p_order_invoice VARCHAR(50))
BEGIN
  SELECT id_shipset, manifest, order_invoice FROM tblShipset WHERE order_invoice = p_order_invoice ORDER BY id_shipset;
END$$

CREATE PROCEDURE Shipset_eliminar(IN p_id_shipset BIGINT)
BEGIN
  DELETE FROM tblShipsetDetail WHERE shipset_id = p_id_shipset;
  DELETE FROM tblShipset WHERE id_shipset = p_id_shipset;
END$$

CREATE PROCEDURE Shipset_registrar(IN p_id_shipset BIGINT, IN p_shipto_address_id BIGINT, IN p_manifest VARCHAR(50),
  IN p_order_invoice VARCHAR(50), IN p_warehouse_id BIGINT, IN p_shipto_id BIGINT, IN p_invoice VARCHAR(50), IN p_shipset_date DATETIME)
BEGIN
  IF p_id_shipset = 0 THEN
    INSERT INTO tblShipset (shipto_address_id, manifest, order_invoice, warehouse_id, shipto_id, invoice, shipset_date)
    VALUES (p_shipto_address_id, p_manifest, p_order_invoice, p_warehouse_id, p_shipto_id, p_invoice, p_shipset_date);
  ELSE
    UPDATE tblShipset SET shipto_address_id = p_shipto_address_id, manifest = p_manifest, order_invoice = p_order_invoice,
      warehouse_id = p_warehouse_id, shipto_id = p_shipto_id, invoice = p_invoice, shipset_date = p_shipset_date
    WHERE id_shipset = p_id_shipset;
    DO LAST_INSERT_ID(p_id_shipset);
  END IF;
END$$

CREATE PROCEDURE Shipset_consultar(IN p_id_shipset BIGINT)
BEGIN
  SELECT id_shipset, shipto_address_id, manifest, order_invoice, warehouse_id, shipto_id, invoice, shipset_date, status
  FROM tblShipset WHERE id_shipset = p_id_shipset;
END$$

CREATE PROCEDURE Shipset_Reporte(IN p_id_shipset BIGINT)
BEGIN
  SELECT s.id_shipset, s.manifest, s.order_invoice, s.invoice, s.shipset_date, s.status, t.shipto_name,
    a.address_one, a.address_two, a.address_three, a.city, a.state, a.zip_code,
    d.id_shipsetdetail, d.cicode_id, n.cicode, n.description, n.um, d.quantity, d.exported
  FROM tblShipset s JOIN tblShipsetDetail d ON d.shipset_id = s.id_shipset
  LEFT JOIN NewTable n ON n.id_cicode = d.cicode_id
  LEFT JOIN tblShipTo t ON t.id_shipto = s.shipto_id
  LEFT JOIN tblShipToAddress a ON a.id = s.shipto_address_id
  WHERE s.id_shipset = p_id_shipset ORDER BY d.id_shipsetdetail;
END$$

CREATE PROCEDURE Shipset_ReportBackFlush(IN p_id_shipset BIGINT)
BEGIN
  SELECT d.id_shipsetdetail, n.cicode, n.description, p.id_pedimento, p.pedimentoNo, p.pedimentoDate,
    b.pedimentodetail_id, b.quantity, b.applied, b.created_date
  FROM tblShipsetDetail d JOIN tblBackFlush b ON b.shipsetdetail_id = d.id_shipsetdetail
  JOIN tblPedimentoDetail pd ON pd.id_pedimentodetail = b.pedimentodetail_id
  JOIN tblPedimento p ON p.id_pedimento = pd.pedimento_id
  LEFT JOIN NewTable n ON n.id_cicode = d.cicode_id
  WHERE d.shipset_id = p_id_shipset ORDER BY d.id_shipsetdetail, b.id;
END$$

-- Copies the shipset and its lines to the warehouse given (the export location) as a new open shipset.
CREATE PROCEDURE Shipset_copiarShipset(IN p_id_shipset BIGINT, IN p_warehouse_id BIGINT)
BEGIN
  DECLARE v_new BIGINT;
  INSERT INTO tblShipset (shipto_address_id, manifest, order_invoice, warehouse_id, shipto_id, invoice, shipset_date)
  SELECT shipto_address_id, manifest, order_invoice, p_warehouse_id, shipto_id, invoice, shipset_date
  FROM tblShipset WHERE id_shipset = p_id_shipset;
  IF ROW_COUNT() > 0 THEN
    SET v_new = LAST_INSERT_ID();
    INSERT INTO tblShipsetDetail (shipset_id, cicode_id, quantity, exported)
    SELECT v_new, cicode_id, quantity, 0 FROM tblShipsetDetail WHERE shipset_id = p_id_shipset ORDER BY id_shipsetdetail;
  END IF;
END$$

CREATE PROCEDURE Shipset_export(IN p_id_shipset BIGINT)
BEGIN
  UPDATE tblShipsetDetail SET exported = 1 WHERE shipset_id = p_id_shipset;
  UPDATE tblShipset SET status = 'EXPORTED' WHERE id_shipset = p_id_shipset;
END$$

-- What the shipset discharged, per pedimento and item.
CREATE PROCEDURE Shipset_obtenerDescargo(IN p_id_shipset BIGINT)
BEGIN
  SELECT p.id_pedimento, p.pedimentoNo, d.cicode_id, MAX(n.cicode) AS cicode, SUM(b.quantity) AS quantity
  FROM tblShipsetDetail d JOIN tblBackFlush b ON b.shipsetdetail_id = d.id_shipsetdetail
  JOIN tblPedimentoDetail pd ON pd.id_pedimentodetail = b.pedimentodetail_id
  JOIN tblPedimento p ON p.id_pedimento = pd.pedimento_id
  LEFT JOIN NewTable n ON n.id_cicode = d.cicode_id
  WHERE d.shipset_id = p_id_shipset
  GROUP BY p.id_pedimento, p.pedimentoNo, d.cicode_id ORDER BY p.id_pedimento, d.cicode_id;
END$$

CREATE PROCEDURE ShipsetDetail_registrar(IN p_id_shipsetdetail BIGINT, IN p_shipset_id BIGINT, IN p_cicode_id BIGINT,
  IN p_quantity BIGINT, IN p_exported BOOLEAN)
BEGIN
  IF p_id_shipsetdetail = 0 THEN
    INSERT INTO tblShipsetDetail (shipset_id, cicode_id, quantity, exported)
    VALUES (p_shipset_id, p_cicode_id, p_quantity, p_exported);
  ELSE
    UPDATE tblShipsetDetail SET shipset_id = p_shipset_id, cicode_id = p_cicode_id, quantity = p_quantity, exported = p_exported
    WHERE id_shipsetdetail = p_id_shipsetdetail;
  END IF;
END$$

CREATE PROCEDURE ShipsetDetail_eliminar(IN p_id_shipsetdetail BIGINT)
BEGIN
  DELETE FROM tblShipsetDetail WHERE id_shipsetdetail = p_id_shipsetdetail;
END$$

CREATE PROCEDURE ShipsetDetail_consultar(IN p_shipset_id BIGINT)
BEGIN
  SELECT d.id_shipsetdetail, d.shipset_id, d.cicode_id, n.cicode, n.description, n.um, d.quantity, d.exported
  FROM tblShipsetDetail d LEFT JOIN NewTable n ON n.id_cicode = d.cicode_id
  WHERE d.shipset_id = p_shipset_id ORDER BY d.id_shipsetdetail;
END$$

-- The shipset's lines that have not been discharged yet.
CREATE PROCEDURE ShipsetDetail_backflushShipset(IN p_shipset_id BIGINT)
BEGIN
  SELECT d.id_shipsetdetail, d.shipset_id, d.cicode_id, d.quantity
  FROM tblShipsetDetail d
  WHERE d.shipset_id = p_shipset_id AND NOT EXISTS (SELECT 1 FROM tblBackFlush b WHERE b.shipsetdetail_id = d.id_shipsetdetail)
  ORDER BY d.id_shipsetdetail;
END$$

-- The shipset's lines that have not been exported yet.
CREATE PROCEDURE ShipsetDetail_exportShipset(IN p_shipset_id BIGINT)
BEGIN
  SELECT d.id_shipsetdetail, d.shipset_id, d.cicode_id, n.cicode, n.description, n.um, d.quantity
  FROM tblShipsetDetail d LEFT JOIN NewTable n ON n.id_cicode = d.cicode_id
  WHERE d.shipset_id = p_shipset_id AND d.exported = 0 ORDER BY d.id_shipsetdetail;
END$$

-- Leaves in LAST_INSERT_ID the quantity that found no balance to discharge (0 = all of it discharged).
CREATE PROCEDURE BackFlush_descargar(IN p_shipsetdetail_id BIGINT, IN p_cicode_id BIGINT, IN p_quantity BIGINT, IN p_created_by SMALLINT)
BEGIN
  DECLARE v_left BIGINT DEFAULT p_quantity;
  DECLARE v_detail BIGINT;
  DECLARE v_free BIGINT;
  DECLARE v_done INT DEFAULT 0;
  DECLARE c_details CURSOR FOR
    SELECT pd.id_pedimentodetail,
      pd.current_balance - IFNULL((SELECT SUM(b.quantity) FROM tblBackFlush b
        WHERE b.pedimentodetail_id = pd.id_pedimentodetail AND b.applied = 0), 0)
    FROM tblPedimentoDetail pd JOIN tblPedimento p ON p.id_pedimento = pd.pedimento_id
    WHERE pd.cicode_id = p_cicode_id AND p.status_id NOT IN (8, 9)
    ORDER BY p.pedimentoDate, pd.id_pedimentodetail;
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;
  OPEN c_details;
  details: LOOP
    FETCH c_details INTO v_detail, v_free;
    IF v_done = 1 OR v_left <= 0 THEN
      LEAVE details;
    END IF;
    IF v_free > 0 THEN
      INSERT INTO tblBackFlush (shipsetdetail_id, pedimentodetail_id, cicode_id, quantity, created_by)
      VALUES (p_shipsetdetail_id, v_detail, p_cicode_id, LEAST(v_free, v_left), p_created_by);
      SET v_left = v_left - LEAST(v_free, v_left);
    END IF;
  END LOOP;
  CLOSE c_details;
  DO LAST_INSERT_ID(v_left);
END$$

CREATE PROCEDURE BackFlush_update_balance(IN p_shipsetdetail_id BIGINT)
BEGIN
  UPDATE tblPedimentoDetail pd
  JOIN (SELECT pedimentodetail_id, SUM(quantity) AS quantity FROM tblBackFlush
        WHERE shipsetdetail_id = p_shipsetdetail_id AND applied = 0 GROUP BY pedimentodetail_id) b
    ON b.pedimentodetail_id = pd.id_pedimentodetail
  SET pd.current_balance = pd.current_balance - b.quantity;
  UPDATE tblBackFlush SET applied = 1 WHERE shipsetdetail_id = p_shipsetdetail_id AND applied = 0;
END$$

CREATE PROCEDURE BackFlush_cerrarPedimentos()
BEGIN
  UPDATE tblPedimento p SET p.status_id = 8
  WHERE p.status_id NOT IN (8, 9)
    AND EXISTS (SELECT 1 FROM tblPedimentoDetail d WHERE d.pedimento_id = p.id_pedimento)
    AND NOT EXISTS (SELECT 1 FROM tblPedimentoDetail d WHERE d.pedimento_id = p.id_pedimento AND d.current_balance > 0);
END$$

CREATE PROCEDURE ShipTo_registrar(IN p_id_shipto BIGINT, IN p_shipto_name VARCHAR(150), IN p_address_one VARCHAR(150),
  IN p_address_two VARCHAR(150), IN p_addresss_three VARCHAR(150), IN p_city VARCHAR(80), IN p_state VARCHAR(80), IN p_zip VARCHAR(20))
BEGIN
  IF p_id_shipto = 0 THEN
    INSERT INTO tblShipTo (shipto_name, address_one, address_two, addresss_three, city, state, zip)
    VALUES (p_shipto_name, p_address_one, p_address_two, p_addresss_three, p_city, p_state, p_zip);
  ELSE
    UPDATE tblShipTo SET shipto_name = p_shipto_name, address_one = p_address_one, address_two = p_address_two,
      addresss_three = p_addresss_three, city = p_city, state = p_state, zip = p_zip
    WHERE id_shipto = p_id_shipto;
    DO LAST_INSERT_ID(p_id_shipto);
  END IF;
END$$

CREATE PROCEDURE ShipTo_eliminar(IN p_id_shipto BIGINT)
BEGIN
  DELETE FROM tblShipToAddress WHERE shipto_id = p_id_shipto;
  DELETE FROM tblShipTo WHERE id_shipto = p_id_shipto;
END$$

CREATE PROCEDURE ShipTo_Consultar(IN p_id_shipto BIGINT)
BEGIN
  SELECT id_shipto, shipto_name, address_one, address_two, addresss_three, city, state, zip FROM tblShipTo WHERE id_shipto = p_id_shipto;
END$$

CREATE PROCEDURE TblShipToAddress_saveData(IN p_id INT, IN p_shipto_id BIGINT, IN p_address_one VARCHAR(150), IN p_address_two VARCHAR(150),
  IN p_address_three VARCHAR(150), IN p_city VARCHAR(80), IN p_state VARCHAR(80), IN p_zip_code VARCHAR(20))
BEGIN
  IF p_id = 0 THEN
    INSERT INTO tblShipToAddress (shipto_id, address_one, address_two, address_three, city, state, zip_code)
    VALUES (p_shipto_id, p_address_one, p_address_two, p_address_three, p_city, p_state, p_zip_code);
  ELSE
    UPDATE tblShipToAddress SET shipto_id = p_shipto_id, address_one = p_address_one, address_two = p_address_two,
      address_three = p_address_three, city = p_city, state = p_state, zip_code = p_zip_code
    WHERE id = p_id;
  END IF;
END$$

CREATE PROCEDURE TblShipToAddress_Delete(IN p_id INT)
BEGIN
  DELETE FROM tblShipToAddress WHERE id = p_id;
END$$

CREATE PROCEDURE TblShipToAddress_listarDX()
BEGIN
  SELECT a.id, a.shipto_id, t.shipto_name, a.address_one, a.address_two, a.address_three, a.city, a.state, a.zip_code
  FROM tblShipToAddress a LEFT JOIN tblShipTo t ON t.id_shipto = a.shipto_id ORDER BY a.shipto_id, a.id;
END$$

CREATE PROCEDURE TblShipToAddress_showResult(IN p_id INT)
BEGIN
  SELECT id, shipto_id, address_one, address_two, address_three, city, state, zip_code FROM tblShipToAddress WHERE id = p_id;
END$$

CREATE PROCEDURE TblShipToAddress_getList(IN p_shipto_id BIGINT)
BEGIN
  SELECT id, shipto_id, address_one, address_two, address_three, city, state, zip_code FROM tblShipToAddress
  WHERE shipto_id = p_shipto_id ORDER BY id;
END$$

DELIMITER ;

-- == invoice feed staging (tmp_iso_invoice, tmp_po_invoice) ==
-- An ISO feed is one manifest (manifest_number) and a PO feed one order (ordernumber): getHeader lists the
-- manifests (all of them with filter 0, the unprocessed ones otherwise), getLines gives the lines of one
-- with the item master's data, procesar marks it processed and eliminar deletes it.

CREATE TABLE tmp_iso_invoice (
  id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  fromfacility VARCHAR(50) NOT NULL DEFAULT '',
  tofacility VARCHAR(50) NOT NULL DEFAULT '',
  status VARCHAR(30) NOT NULL DEFAULT '',
  lpn VARCHAR(50) NOT NULL DEFAULT '',
  mf_ticket_num VARCHAR(50) NOT NULL DEFAULT '',
  cicode VARCHAR(50) NOT NULL DEFAULT '',
  misc_part_number VARCHAR(50) NOT NULL DEFAULT '',
  ticket_qty INT NOT NULL DEFAULT 0,
  iso_indicator VARCHAR(20) NOT NULL DEFAULT '',
  purchase_price DECIMAL(18,4) NOT NULL DEFAULT 0,
  ordernumber VARCHAR(50) NOT NULL DEFAULT '',
  releaseorigin VARCHAR(50) NOT NULL DEFAULT '',
  releasenumber VARCHAR(50) NOT NULL DEFAULT '',
  releasetype VARCHAR(50) NOT NULL DEFAULT '',
  linenumber VARCHAR(20) NOT NULL DEFAULT '',
  creation_date VARCHAR(30) NOT NULL DEFAULT '',
  manifest_number VARCHAR(50) NOT NULL DEFAULT '',
  bill_of_lading_number VARCHAR(50) NOT NULL DEFAULT '',
  trailer VARCHAR(50) NOT NULL DEFAULT '',
  scac_code VARCHAR(20) NOT NULL DEFAULT '',
  shipment_date VARCHAR(30) NOT NULL DEFAULT '',
  last_update VARCHAR(30) NOT NULL DEFAULT '',
  days_old INT NOT NULL DEFAULT 0,
  description VARCHAR(255) NOT NULL DEFAULT '',
  mfg_date VARCHAR(30) NOT NULL DEFAULT '',
  Rundate VARCHAR(30) NOT NULL DEFAULT '',
  processed BOOLEAN NOT NULL DEFAULT 0,
  origin VARCHAR(10) NOT NULL DEFAULT 'ISO',
  KEY ix_tmp_iso_manifest (manifest_number)
);

CREATE TABLE tmp_po_invoice (
  id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ordertype VARCHAR(30) NOT NULL DEFAULT '',
  ordernumber VARCHAR(50) NOT NULL DEFAULT '',
  releasenumber VARCHAR(50) NOT NULL DEFAULT '',
  revision VARCHAR(20) NOT NULL DEFAULT '',
  orderdate VARCHAR(30) NOT NULL DEFAULT '',
  revisiondate VARCHAR(30) NOT NULL DEFAULT '',
  suppliername VARCHAR(150) NOT NULL DEFAULT '',
  suppliernumber VARCHAR(50) NOT NULL DEFAULT '',
  polinenumber VARCHAR(20) NOT NULL DEFAULT '',
  partnumber VARCHAR(50) NOT NULL DEFAULT '',
  itemdescription VARCHAR(255) NOT NULL DEFAULT '',
  supplieritemnumber VARCHAR(50) NOT NULL DEFAULT '',
  needbydate VARCHAR(30) NOT NULL DEFAULT '',
  orderedquantity DECIMAL(18,4) NOT NULL DEFAULT 0,
  itemunitofmeasure VARCHAR(20) NOT NULL DEFAULT '',
  remainingquantitydue DECIMAL(18,4) NOT NULL DEFAULT 0,
  unit_price DECIMAL(18,4) NOT NULL DEFAULT 0,
  unit_cost DECIMAL(18,4) NOT NULL DEFAULT 0,
  org_code VARCHAR(20) NOT NULL DEFAULT '',
  makebuy VARCHAR(20) NOT NULL DEFAULT '',
  vendor_title VARCHAR(150) NOT NULL DEFAULT '',
  vendor_contact VARCHAR(150) NOT NULL DEFAULT '',
  vendor_address_line1 VARCHAR(150) NOT NULL DEFAULT '',
  vendor_address_line2 VARCHAR(150) NOT NULL DEFAULT '',
  vendor_city VARCHAR(80) NOT NULL DEFAULT '',
  vendor_state VARCHAR(80) NOT NULL DEFAULT '',
  vendor_country VARCHAR(80) NOT NULL DEFAULT '',
  vendor_email VARCHAR(150) NOT NULL DEFAULT '',
  vendor_phone VARCHAR(50) NOT NULL DEFAULT '',
  qty_rcv_tolerance VARCHAR(20) NOT NULL DEFAULT '',
  rundate VARCHAR(30) NOT NULL DEFAULT '',
  processed BOOLEAN NOT NULL DEFAULT 0,
  origin VARCHAR(10) NOT NULL DEFAULT 'PO',
  KEY ix_tmp_po_order (ordernumber)
);

DELIMITER $$

CREATE PROCEDURE tmp_iso_invoice_registrar(IN p_id BIGINT, IN p_fromfacility VARCHAR(50), IN p_tofacility VARCHAR(50),
  IN p_status VARCHAR(30), IN p_lpn VARCHAR(50), IN p_mf_ticket_num VARCHAR(50), IN p_cicode VARCHAR(50),
  IN p_misc_part_number VARCHAR(50), IN p_ticket_qty SMALLINT, IN p_iso_indicator VARCHAR(20), IN p_purchase_price DECIMAL(18,4),
  IN p_ordernumber VARCHAR(50), IN p_releaseorigin VARCHAR(50), IN p_releasenumber VARCHAR(50), IN p_releasetype VARCHAR(50),
  IN p_linenumber VARCHAR(20), IN p_creation_date VARCHAR(30), IN p_manifest_number VARCHAR(50),
  IN p_bill_of_lading_number VARCHAR(50), IN p_trailer VARCHAR(50), IN p_scac_code VARCHAR(20), IN p_shipment_date VARCHAR(30),
  IN p_last_update VARCHAR(30), IN p_days_old SMALLINT, IN p_description VARCHAR(255), IN p_mfg_date VARCHAR(30),
  IN p_Rundate VARCHAR(30), IN p_processed BOOLEAN)
BEGIN
  IF p_id = 0 THEN
    INSERT INTO tmp_iso_invoice (fromfacility, tofacility, status, lpn, mf_ticket_num, cicode, misc_part_number, ticket_qty,
      iso_indicator, purchase_price, ordernumber, releaseorigin, releasenumber, releasetype, linenumber, creation_date,
      manifest_number, bill_of_lading_number, trailer, scac_code, shipment_date, last_update, days_old, description,
      mfg_date, Rundate, processed)
    VALUES (p_fromfacility, p_tofacility, p_status, p_lpn, p_mf_ticket_num, p_cicode, p_misc_part_number, p_ticket_qty,
      p_iso_indicator, p_purchase_price, p_ordernumber, p_releaseorigin, p_releasenumber, p_releasetype, p_linenumber, p_creation_date,
      p_manifest_number, p_bill_of_lading_number, p_trailer, p_scac_code, p_shipment_date, p_last_update, p_days_old, p_description,
      p_mfg_date, p_Rundate, p_processed);
  ELSE
    UPDATE tmp_iso_invoice SET fromfacility = p_fromfacility, tofacility = p_tofacility, status = p_status, lpn = p_lpn,
      mf_ticket_num = p_mf_ticket_num, cicode = p_cicode, misc_part_number = p_misc_part_number, ticket_qty = p_ticket_qty,
      iso_indicator = p_iso_indicator, purchase_price = p_purchase_price, ordernumber = p_ordernumber,
      releaseorigin = p_releaseorigin, releasenumber = p_releasenumber, releasetype = p_releasetype, linenumber = p_linenumber,
      creation_date = p_creation_date, manifest_number = p_manifest_number, bill_of_lading_number = p_bill_of_lading_number,
      trailer = p_trailer, scac_code = p_scac_code, shipment_date = p_shipment_date, last_update = p_last_update,
      days_old = p_days_old, description = p_description, mfg_date = p_mfg_date, Rundate = p_Rundate, processed = p_processed
    WHERE id = p_id;
  END IF;
END$$

CREATE PROCEDURE tmp_iso_invoice_procesar(IN p_manifest_number VARCHAR(50))
BEGIN
  UPDATE tmp_iso_invoice SET processed = 1 WHERE manifest_number = p_manifest_number;
END$$

CREATE PROCEDURE tmp_iso_invoice_eliminar(IN p_manifest_number VARCHAR(50))
BEGIN
  DELETE FROM tmp_iso_invoice WHERE manifest_number = p_manifest_number;
END$$

CREATE PROCEDURE tmp_iso_invoice_consultar(IN p_id BIGINT)
BEGIN
  SELECT * FROM tmp_iso_invoice WHERE id = p_id;
END$$

CREATE PROCEDURE tmp_iso_invoice_getHeader(IN p_id BIGINT)
BEGIN
  SELECT manifest_number, MAX(bill_of_lading_number) AS bill_of_lading_number, MAX(trailer) AS trailer,
    MAX(scac_code) AS scac_code, MAX(shipment_date) AS shipment_date, MAX(fromfacility) AS fromfacility,
    MAX(tofacility) AS tofacility, COUNT(*) AS line_count, SUM(ticket_qty * purchase_price) AS total, MIN(processed) AS processed
  FROM tmp_iso_invoice
  GROUP BY manifest_number HAVING p_id = 0 OR MIN(processed) = 0 ORDER BY manifest_number;
END$$

CREATE PROCEDURE tmp_iso_invoice_getLines(IN p_manifest_number VARCHAR(50))
BEGIN
  SELECT t.linenumber, t.cicode, t.description, n.spanish_description, n.htsus, t.mf_ticket_num, t.ticket_qty,
    t.purchase_price AS price, n.um, n.country_id, n.certificate, t.origin, IFNULL(n.weight_kgs, 0) AS weight,
    n.expiration_date, n.id_cicode AS cicode_id
  FROM tmp_iso_invoice t LEFT JOIN NewTable n ON n.cicode = t.cicode
  WHERE t.manifest_number = p_manifest_number ORDER BY t.id;
END$$

CREATE PROCEDURE tmp_po_invoice_registrar(IN p_id BIGINT, IN p_ordertype VARCHAR(30), IN p_ordernumber VARCHAR(50),
  IN p_releasenumber VARCHAR(50), IN p_revision VARCHAR(20), IN p_orderdate VARCHAR(30), IN p_revisiondate VARCHAR(30),
  IN p_suppliername VARCHAR(150), IN p_suppliernumber VARCHAR(50), IN p_polinenumber VARCHAR(20), IN p_partnumber VARCHAR(50),
  IN p_itemdescription VARCHAR(255), IN p_supplieritemnumber VARCHAR(50), IN p_needbydate VARCHAR(30),
  IN p_orderedquantity DECIMAL(18,4), IN p_itemunitofmeasure VARCHAR(20), IN p_remainingquantitydue DECIMAL(18,4),
  IN p_unit_price DECIMAL(18,4), IN p_unit_cost DECIMAL(18,4), IN p_org_code VARCHAR(20), IN p_makebuy VARCHAR(20),
  IN p_vendor_title VARCHAR(150), IN p_vendor_contact VARCHAR(150), IN p_vendor_address_line1 VARCHAR(150),
  IN p_vendor_address_line2 VARCHAR(150), IN p_vendor_city VARCHAR(80), IN p_vendor_state VARCHAR(80),
  IN p_vendor_country VARCHAR(80), IN p_vendor_email VARCHAR(150), IN p_vendor_phone VARCHAR(50),
  IN p_qty_rcv_tolerance VARCHAR(20), IN p_rundate VARCHAR(30), IN p_processed BOOLEAN)
BEGIN
  IF p_id = 0 THEN
    INSERT INTO tmp_po_invoice (ordertype, ordernumber, releasenumber, revision, orderdate, revisiondate, suppliername,
      suppliernumber, polinenumber, partnumber, itemdescription, supplieritemnumber, needbydate, orderedquantity,
      itemunitofmeasure, remainingquantitydue, unit_price, unit_cost, org_code, makebuy, vendor_title, vendor_contact,
      vendor_address_line1, vendor_address_line2, vendor_city, vendor_state, vendor_country, vendor_email, vendor_phone,
      qty_rcv_tolerance, rundate, processed)
    VALUES (p_ordertype, p_ordernumber, p_releasenumber, p_revision, p_orderdate, p_revisiondate, p_suppliername,
      p_suppliernumber, p_polinenumber, p_partnumber, p_itemdescription, p_supplieritemnumber, p_needbydate, p_orderedquantity,
      p_itemunitofmeasure, p_remainingquantitydue, p_unit_price, p_unit_cost, p_org_code, p_makebuy, p_vendor_title, p_vendor_contact,
      p_vendor_address_line1, p_vendor_address_line2, p_vendor_city, p_vendor_state, p_vendor_country, p_vendor_email, p_vendor_phone,
      p_qty_rcv_tolerance, p_rundate, p_processed);
  ELSE
    UPDATE tmp_po_invoice SET ordertype = p_ordertype, ordernumber = p_ordernumber, releasenumber = p_releasenumber,
      revision = p_revision, orderdate = p_orderdate, revisiondate = p_revisiondate, suppliername = p_suppliername,
      suppliernumber = p_suppliernumber, polinenumber = p_polinenumber, partnumber = p_partnumber,
      itemdescription = p_itemdescription, supplieritemnumber = p_supplieritemnumber, needbydate = p_needbydate,
      orderedquantity = p_orderedquantity, itemunitofmeasure = p_itemunitofmeasure, remainingquantitydue = p_remainingquantitydue,
      unit_price = p_unit_price, unit_cost = p_unit_cost, org_code = p_org_code, makebuy = p_makebuy,
      vendor_title = p_vendor_title, vendor_contact = p_vendor_contact, vendor_address_line1 = p_vendor_address_line1,
      vendor_address_line2 = p_vendor_address_line2, vendor_city = p_vendor_city, vendor_state = p_vendor_state,
      vendor_country = p_vendor_country, vendor_email = p_vendor_email, vendor_phone = p_vendor_phone,
      qty_rcv_tolerance = p_qty_rcv_tolerance, rundate = p_rundate, processed = p_processed
    WHERE id = p_id;
  END IF;
END$$

CREATE PROCEDURE tmp_po_invoice_procesar(IN p_ordernumber VARCHAR(50))
BEGIN
  UPDATE tmp_po_invoice SET processed = 1 WHERE ordernumber = p_ordernumber;
END$$

CREATE PROCEDURE tmp_po_invoice_eliminar(IN p_ordernumber VARCHAR(50))
BEGIN
  DELETE FROM tmp_po_invoice WHERE ordernumber = p_ordernumber;
END$$

CREATE PROCEDURE tmp_po_invoice_consultar(IN p_ordernumber VARCHAR(50))
BEGIN
  SELECT * FROM tmp_po_invoice WHERE ordernumber = p_ordernumber ORDER BY id;
END$$

CREATE PROCEDURE tmp_po_invoice_getLines(IN p_ordernumber VARCHAR(50))
BEGIN
  SELECT t.polinenumber, t.partnumber, t.itemdescription, n.spanish_description, n.htsus, t.orderedquantity,
    t.unit_price AS price, IFNULL(n.um, t.itemunitofmeasure) AS um, n.country_id, n.certificate, t.origin,
    IFNULL(n.weight_kgs, 0) AS weight, n.expiration_date, n.id_cicode AS cicode_id
  FROM tmp_po_invoice t LEFT JOIN NewTable n ON n.cicode = t.partnumber
  WHERE t.ordernumber = p_ordernumber ORDER BY t.id;
END$$

DELIMITER ;
