// Stands in for Sgry.Azuki.Marking, the register of the marking kinds that a document's ranges can
// be marked with.
using System.Collections.Generic;

namespace Sgry.Azuki
{
    public static class Marking
    {
        private static readonly Dictionary<int, MarkingInfo> s_infos = new Dictionary<int, MarkingInfo>();

        /// <summary>
        /// Registering an ID again replaces its earlier entry.
        /// </summary>
        public static void Register(MarkingInfo info)
        {
            s_infos[info.ID] = info;
        }
    }
}
