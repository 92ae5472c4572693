/*
 * The constructor builds a DataTable named after the given alias, holding thirteen comparison
 * phrases in Filtro_por_Aplicar paired with ushort codes in ID_Filtro.
 */
using System;
using System.Data;

namespace lanriDor
{
    public class llenarFiltroBusqueda
    { 
        private DataTable _miFiltro;
        public DataTable miFiltro
        {
            get { return _miFiltro; }
            set
            {
                if (_miFiltro == value)
                    return;

                _miFiltro = value; 
                
            }
        }

        private string _NombreTabla;
        public string NombreTabla
        {
            get { return _NombreTabla; }
            set
            {
                if (_NombreTabla == value)
                    return;

                _NombreTabla = value; 
                
            }
        }


        public llenarFiltroBusqueda(string Alias)
        {

            miFiltro = new DataTable();
            // NombreTabla is set before TableName is copied from it, so the two match after
            // construction; changing NombreTabla later does not rename the table.
            NombreTabla = Alias;
            miFiltro.TableName = NombreTabla;


            miFiltro.Columns.Add("Filtro_por_Aplicar", typeof(String));
            miFiltro.Columns.Add("ID_Filtro", typeof(ushort));
          

            // Row 0 carries empty text with code 0, and the codes then rise by one per row, so
            // each row's index equals its ID_Filtro value; for example, row 7 is "comienza por".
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
