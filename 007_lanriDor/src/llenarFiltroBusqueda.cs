/*
 * Builds in its constructor a DataTable named after the alias passed in, holding thirteen
 * comparison choices. Each choice pairs a Spanish label with a UInt16 code from 0 to 12.
 */
using System;

using System.Data;

namespace lanriDor
{
    public class llenarFiltroBusqueda
    {
        private DataTable _miFiltro;
        private String _NombreTabla;

        public DataTable miFiltro
        {
            get { return _miFiltro; }
            set
            {
                // DataTable does not overload !=, so this compares references. Assigning the same
                // table object again is skipped, while a different table with equal contents is
                // stored.
                if (_miFiltro != value)
                {
                    _miFiltro = value;
                }
            }
        }

        public String NombreTabla
        {
            get { return _NombreTabla; }
            set
            {
                if (_NombreTabla != value)
                {
                    _NombreTabla = value;
                }
            }
        }

        public llenarFiltroBusqueda(String Alias)
        {
            miFiltro = new DataTable();
            NombreTabla = Alias;

            // TableName is set from NombreTabla, so both hold the same alias.
            miFiltro.TableName = NombreTabla;

            miFiltro.Columns.Add("Filtro_por_Aplicar", typeof(String));
            miFiltro.Columns.Add("ID_Filtro", typeof(UInt16));

            // Row 0 has an empty label and code 0, so the list begins with a blank choice. Codes 1
            // to 12 follow in row order, so each row's index equals its code.
            miFiltro.Rows.Add(String.Empty, 0);
            miFiltro.Rows.Add("es igual a", 1);
            miFiltro.Rows.Add("no es igual a", 2);
            miFiltro.Rows.Add("es mayor que", 3);
            miFiltro.Rows.Add("es mayor o igual que", 4);
            miFiltro.Rows.Add("es menor que", 5);
            miFiltro.Rows.Add("es menor o igual que", 6);
            miFiltro.Rows.Add("comienza por", 7);
            miFiltro.Rows.Add("no comienza por", 8);
            miFiltro.Rows.Add("termina con", 9);
            miFiltro.Rows.Add("no termina con", 10);
            miFiltro.Rows.Add("contiene", 11);
            miFiltro.Rows.Add("no contiene", 12);
            
        }
    }
}
