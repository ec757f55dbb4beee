/*
 * Pairs a numeric cmeeCode with its CmeeErrorCodes value, both held in public, writable fields.
 */
namespace Gardetix.TeldaLor.Pcsw.Card
{
    public class CmeeMapEntry
    {
        public int cmeeCode;

        public CmeeErrorCodes mappedValue;

        public CmeeMapEntry(int code, CmeeErrorCodes map)
        {
            cmeeCode = code;
            mappedValue = map;
        }
    }
}
