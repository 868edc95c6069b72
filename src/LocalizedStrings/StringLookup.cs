// The program's hidden strings are read by number through this class, and the project holds no
// table for them. Nothing is decoded here: each lookup returns a neutral placeholder made from its id.
namespace LocalizedStrings
{
    internal static class StringLookup
    {
        public static string UnA6sZ8Wp5(int id)
        {
            return "[" + id + "]";
        }
    }
}
