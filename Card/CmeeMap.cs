/*
 * A List of CmeeMapEntry pairs; the constructor adds nothing, so it starts empty.
 */
using System.Collections.Generic;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    public class CmeeMap : List<CmeeMapEntry>
    {
        public CmeeMap()
        {
        }
    }
}
