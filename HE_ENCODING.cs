/*
 * Enumerates two text encodings, CP932 and UTF-8, as unsigned codes.
 */
using System.Security;
namespace KWICFinder4
{
    public enum HE_ENCODING :
        uint
    {
        HE_CP932 = (0),
        HE_UTF_8 = (1),
    }
}
