using System.Runtime.CompilerServices;
// The tests reach the internal criteria function class.
[assembly: InternalsVisibleTo("Tests")]
