namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Order of a phonebook list; Discrete means no column order (the glyphs show none).
    /// </summary>
    public enum PhonebookSortType
    {
        NameAscending,
        NameDescending,
        TypeAscending,
        TypeDescending,
        NumberAscending,
        NumberDescending,
        SimIndexAscending,
        Discrete
    }
}
