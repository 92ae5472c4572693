/*
 * Wraps one long value, id_to_erase, behind a plain getter and setter.
 */
namespace lanriDor
{
    public class get_id_delete
    {
        private long _id_to_erase;

        public long id_to_erase { get { return _id_to_erase; } set { _id_to_erase = value; } }
    }

}
