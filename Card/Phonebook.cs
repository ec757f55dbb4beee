using System;
using System.Collections.Generic;

namespace Gardetix.TeldaLor.Pcsw.Card
{
#pragma warning disable 1591
    // This class is a collection of PhonebookEntrys
    public class PhonebookCacheCollection : List<PhonebookEntry>
    {
        public PhonebookCacheCollection() : base()
        {
        }
    }

    /// <summary>
    /// An entry in the SIM Phonebook Cache
    /// </summary>
    public class PhonebookEntry
    {
        /// <summary>
        /// Fields may be null, and the comparers throw on a null field.
        /// </summary>
        private string _contactName;
        private string _type;
        private string _phoneNumber;
        private int    _simIndex;

        /// <summary>
        /// Compares two Phonebook entry objects.
        /// Used to sort phone book records alphabetically
        /// by phone number for later comparison functions, like 
        /// "does an entry with this phone number exist already?".
        /// </summary>
        /// <param name="entry1">left hand side of the expression</param>
        /// <param name="entry2">right hand side of the expression</param>
        /// <returns>Integer value indicating sort order, 0 is the same, -1 or lesser is less than, 1 or greater is greater than.</returns>
        public static Int32 CompareNumber(PhonebookEntry entry1, PhonebookEntry entry2)
        {
            // Return 0, as in "I don't care if they are ordered or not,
            // just throw them at me and let me take a look through them.
            if((null == entry1) || (null == entry2))
            {
                return 0;
            }
            return entry1.Number.CompareTo(entry2.Number);
        } // End of CompareNumber.



        /// <summary>
        /// Compares two Phonebook entry objects.
        /// Used to sort phone book records alphabetically
        /// by phone number in reverse order.
        /// </summary>
        /// <param name="entry1">left hand side of the expression</param>
        /// <param name="entry2">right hand side of the expression</param>
        /// <returns>Integer value indicating sort order, 0 is the same, -1 or lesser is less than, 1 or greater is greater than.</returns>
        public static Int32 CompareNumberReverse(PhonebookEntry entry1, PhonebookEntry entry2)
        {
            // Return 0, as in "I don't care if they are ordered or not,
            // just throw them at me and let me take a look through them.
            if((null == entry1) || (null == entry2))
            {
                return 0;
            }
            return entry2.Number.CompareTo(entry1.Number);
        } // End of CompareNumberReverse.



        /// <summary>
        /// Compares two Phonebook entry objects for Sort routines
        /// </summary>
        /// <param name="entry1">left hand side of the expression</param>
        /// <param name="entry2">right hand side of the expression</param>
        /// <returns>Integer value indicating sort order, 0 is the same, -1 or lesser is less than, 1 or greater is greater than.</returns>
        public static Int32 CompareName(PhonebookEntry entry1, PhonebookEntry entry2)
        {
            // Return 0, as in "I don't care if they are ordered or not,
            // just throw them at me and let me take a look through them.
            if((null == entry1) || (null == entry2))
            {
                return 0;
            }
            Int32 nResult = entry1.Name.CompareTo(entry2.Name);
            // If NameField values are the same, then compare the typefield
            if(nResult == 0)
            {
                nResult = entry1.Type.CompareTo(entry2.Type);
            }
            // If Name and Telephone Type are the same, then 
            // check the number field.
            if(nResult == 0)
            {
                return entry1.Number.CompareTo(entry2.Number);
            }
            // If either of those two didn't match, return that result.
            return nResult;
        } // End of CompareName.



        /// <summary>
        /// Descending order by name, type, then number.
        /// </summary>
        public static Int32 CompareNameReverse(PhonebookEntry entry1, PhonebookEntry entry2)
        {
            // Return 0, as in "I don't care if they are ordered or not,
            // just throw them at me and let me take a look through them.
            if((null == entry1) || (null == entry2))
            {
                return 0;
            }
            Int32 nResult = entry2.Name.CompareTo(entry1.Name);
            // If NameField values are the same, then compare the typefield
            if(nResult == 0)
            {
                nResult = entry2.Type.CompareTo(entry1.Type);
            }
            // If Name and Telephone Type are the same, then 
            // check the number field.
            if(nResult == 0)
            {
                return entry2.Number.CompareTo(entry1.Number);
            }
            // If either of those two didn't match, return that result.
            return nResult;
        } // End of CompareNameReverse.



        /// <summary>
        /// Ascending SIM storage index; null entries compare equal.
        /// </summary>
        public static Int32 CompareSimIndex(PhonebookEntry entry1, PhonebookEntry entry2)
        {
            // Return 0, as in "I don't care if they are ordered or not,
            // just throw them at me and let me take a look through them.
            if((null == entry1) || (null == entry2))
            {
                return 0;
            }
            // Simple integer comparison of the SIM index.
            return entry1.SimIndex.CompareTo(entry2.SimIndex);
        } // End of CompareSimIndex.



        /// <summary>
        /// Order is type, then name, then number.
        /// </summary>
        public static Int32 CompareType(PhonebookEntry entry1, PhonebookEntry entry2)
        {
            // Return 0, as in "I don't care if they are ordered or not,
            // just throw them at me and let me take a look through them.
            if((null == entry1) || (null == entry2))
            {
                return 0;
            }
            Int32 nResult = entry1.Type.CompareTo(entry2.Type);
            // If Type values are the same, then compare the name field
            if(nResult == 0)
            {
                nResult = entry1.Name.CompareTo(entry2.Name);
            }
            // If Name and Telephone Type are the same, then 
            // check the number field.
            if(nResult == 0)
            {
                return entry1.Number.CompareTo(entry2.Number);
            }
            // If either of those two didn't match, return that result.
            return nResult;
        } // End of CompareType.



        /// <summary>
        /// Descending order by type, name, then number.
        /// </summary>
        public static Int32 CompareTypeReverse(PhonebookEntry entry1, PhonebookEntry entry2)
        {
            // Return 0, as in "I don't care if they are ordered or not,
            // just throw them at me and let me take a look through them.
            if((null == entry1) || (null == entry2))
            {
                return 0;
            }
            Int32 nResult = entry2.Type.CompareTo(entry1.Type);
            // If Type values are the same, then compare the name field
            if(nResult == 0)
            {
                nResult = entry2.Name.CompareTo(entry1.Name);
            }
            // If Name and Telephone Type are the same, then 
            // check the number field.
            if(nResult == 0)
            {
                return entry2.Number.CompareTo(entry1.Number);
            }
            // If either of those two didn't match, return that result.
            return nResult;
        } // End of CompareTypeReverse.






        /// <summary>
        /// Basic Constructor, sets all the values.
        /// </summary>
        public PhonebookEntry(string contactName, string type, string phoneNumber, int simEntryIndex)
        {
            _contactName = contactName;
            _phoneNumber = phoneNumber;
            _type = type;
            _simIndex = simEntryIndex;
        } // End of constructor.



        /// <summary>
        /// Overloaded constructor for those instances when the Type and simEntryIndex do not apply
        /// </summary>
        /// <param name="contactName"></param>
        /// <param name="phoneNumber"></param>
        public PhonebookEntry(string contactName, string phoneNumber)
        {
            _contactName = contactName;
            _phoneNumber = phoneNumber;
            _type = string.Empty;
            _simIndex = 0;
        } // End of constructor.



        /// <summary>
        /// Gets or Sets the Name field of the Phonebook Entry.
        /// </summary>
        public string Name
        {
            get
            {
                return _contactName;
            }

            set
            {
                _contactName = value;
            }
        }



        /// <summary>
        /// Gets or Sets the Type field of the Phonebook Entry.
        /// Home, Work, Mobile, etc.
        /// </summary>
        public string Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }



        /// <summary>
        /// Gets or Sets the Phone Number field of this entry.
        /// </summary>
        public string Number
        {
            get
            {
                return _phoneNumber;
            }

            set
            {
                _phoneNumber = value;
            }
        }



        /// <summary>
        /// Gets or Sets the SIM Storage Index of the phonebook entry.
        /// Use this index for Edit and Delete operations.
        /// </summary>
        public int SimIndex
        {
            get
            {
                return _simIndex;
            }

            set
            {
                _simIndex = value;
            }
        }
    }
}
