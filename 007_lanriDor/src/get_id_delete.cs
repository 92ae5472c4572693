namespace lanriDor
{
    /// <summary>
    /// Holds the id of the record picked for deletion.
    /// </summary>
    public class get_id_delete
    {
        private long r;

        public long id_to_erase { get { return r; } set { r = value; } }
    }

}
