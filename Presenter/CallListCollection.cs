namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// csv-File error result descriptor
    /// </summary>
    public enum CsvFileErrorType
    {
        /// <summary>
        /// File Ok
        /// </summary>
        FileOk,
        /// <summary>
        /// File non existent or zero length
        /// </summary>
        FileNonexistentOrZeroLength,
        /// <summary>
        /// File corrupted
        /// </summary>
        FileCorrupted
    }

    /// <summary>
    /// csv-File reader states
    /// </summary>
    public enum CsvParserStates
    {
        /// <summary>
        /// Start of field
        /// </summary>
        StartOfField,
        /// <summary>
        /// In quotes
        /// </summary>
        InQuotes,
        /// <summary>
        /// Escape quote
        /// </summary>
        EscapeQuote,
        /// <summary>
        /// Copy till comma
        /// </summary>
        CopyTillComma
    }
}
