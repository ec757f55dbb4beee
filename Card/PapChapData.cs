/*
 * Holds a public list of PapChapEntry items; Erase replaces it with a new empty list.
 */
using System.Collections.Generic;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    public sealed class PapChapData : DataAbstractBase
    {
        public List<PapChapEntry> PapChapList;

        internal override void Erase()
        {
            PapChapList = new List<PapChapEntry>();
        }

        internal override string InfoString()
        {
            return "PapChapData";
        }
    }
}
