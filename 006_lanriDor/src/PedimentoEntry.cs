/*
 * Declares an internal class whose only member is an empty parameterless constructor.
 */
namespace lanriDor
{
    class PedimentoEntry
    {
        public PedimentoEntry()
        { 
        
        }
    }
}
