/*
 * Holds one record of the fields below as plain properties. Each property is backed by a private
 * field whose setter skips the write when the new value compares equal to the stored one. No
 * setter validates or converts, so callers must apply any format or length rules themselves.
 */
using System;

namespace lanriDor
{
    public class Accionistas
    {
        private UInt16 _id_accionista;

        public UInt16 id_accionista
        {
            get { return _id_accionista; }
            set 
            {
                if (_id_accionista == value)
                    return;
                _id_accionista = value; 
            }
        }
        /// <summary>
        /// Signed 16-bit, so it ranges from -32768 to 32767, unlike the unsigned id_accionista
        /// above, which ranges from 0 to 65535.
        /// </summary>
        private Int16 _id_empresa;

        public Int16 id_empresa
        {
            get { return _id_empresa; }
            set 
            {
                if (_id_empresa == value)
                    return;
                _id_empresa = value; 
            }
        }
        private string _Accionista;

        public string Accionista
        {
            get { return _Accionista; }
            set 
            {
                if (_Accionista == value)
                    return;
                _Accionista = value; 
            }
        }
        private string _RFC_Accionista;

        public string RFC_Accionista
        {
            get { return _RFC_Accionista; }
            set 
            {
                if (_RFC_Accionista == value)
                    return;
                _RFC_Accionista = value; 
            }
        }
        private string _Domicilio;

        public string Domicilio
        {
            get { return _Domicilio; }
            set
            {
                if (_Domicilio == value)
                    return;
                _Domicilio = value; 
            }
        }
        private string _Telefono;

        public string Telefono
        {
            get { return _Telefono; }
            set
            {
                if (_Telefono == value)
                    return;
                _Telefono = value;
            }
        }
        /// <summary>
        /// Routes ID through the property setter. Passing 0 matches the field's default and takes
        /// the early return, which still leaves 0.
        /// </summary>
        public Accionistas(UInt16 ID)
        { id_accionista = ID; }
        public Accionistas()
        {}
    }
}
