namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    using System;
    using System.IO;

    /// <summary>
    /// Stores formatted data for the Status view.
    /// </summary>
    [Serializable]
    public class UsageStatistics
    {
        private const string PersistenceTag = "UsageStatistics";

        private DateTime lastReset = DateTime.Now;
        private ulong persistedTxBytes;
        private ulong persistedRxBytes;
        private ulong persistedTotalSeconds;

        /// <summary>
        /// Only lastReset and the persisted totals are serialized; core references and live
        /// counters are rebuilt at run time.
        /// </summary>
        [NonSerialized]
        private PresenterCore presenterCore;

        [NonSerialized]
        private ulong txBytes;

        [NonSerialized]
        private ulong rxBytes;

        [NonSerialized]
        private ulong totalSeconds;

        [NonSerialized]
        private ulong currentTxBytes;

        [NonSerialized]
        private ulong currentRxBytes;

        [NonSerialized]
        private ulong currentTotalSeconds;

        /// <summary>
        /// Gets or sets the presenter core.
        /// </summary>
        /// <value>A <b>PresenterCore</b> object.</value>
        /// <returns><b>PresenterCore</b></returns>
        public PresenterCore Core
        {
            get { return this.presenterCore; }
            set { this.presenterCore = value; }
        }

        /// <summary>
        /// Gets total tx bytes from current session plus persisted data from previous sessions since 
        /// last reset.
        /// </summary>
        /// <value>The total amount of tx data transferred.</value>
        public ulong TxBytes
        {
            get { return this.txBytes; }
            set { this.txBytes = value; }
        }

        /// <summary>
        /// Gets the formatted tx byte string.
        /// </summary>
        /// <value>A formatted string representing the number of tx bytes sent.</value>
        public string TxBytesFormatted
        {
            get { return PresenterUtilities.FormatByteValue(this.txBytes); }
        }

        /// <summary>
        /// Gets total rx bytes from current session plus persisted data from previous sessions since 
        /// last reset.
        /// </summary>
        /// <value>The total number of rx bytes received.</value>
        public ulong RxBytes
        {
            get { return this.rxBytes; }
            set { this.rxBytes = value; }
        }

        /// <summary>
        /// Gets the formatted rx byte string.
        /// </summary>
        /// <value>A formatted string representing the number of rx bytes received.</value>
        public string RxBytesFormatted
        {
            get { return PresenterUtilities.FormatByteValue(this.rxBytes); }
        }

        /// <summary>
        /// Gets elapsed seconds from current session plus persisted data from previous sessions since 
        /// last reset.
        /// </summary>
        /// <value>The toatal number of seconds elapsed.</value>
        public ulong TotalSeconds
        {
            get { return this.totalSeconds; }
            set { this.totalSeconds = value; }
        }

        /// <summary>
        /// Gets the formatted hours:minutes:seconds string.
        /// </summary>
        /// <value>A string representing the amount of elapsed time.</value>
        public string TotalSecondsFormatted
        {
            get
            {
                int hours = (int)(this.totalSeconds / 3600);
                // 3725 seconds gives 01:02:05s; hours are not wrapped at 24.
                int minutes = (int)(this.totalSeconds / 60) % 60;
                // The ulong is cast to int before the modulo, so very large totals wrap to wrong
                // seconds.
                int seconds = (int)this.totalSeconds % 60;

                string retString =
                    string.Format("{0}:{1}:{2}s", hours.ToString("00"), minutes.ToString("00"), seconds.ToString("00"));

                return retString;
            }
        }

        /// <summary>
        /// Gets or sets the last reset date and time.
        /// </summary>
        /// <value>The <b>DateTime</b> of the last reset.</value>
        public DateTime LastReset
        {
            get { return this.lastReset; }
            set { this.lastReset = value; }
        }

        /// <summary>
        /// Gets the formatted date and time string that represents the last time duration usage statistics were reset.
        /// </summary>
        /// <value>A string that represents the date and time of the last reset.</value>
        public string LastResetFormatted
        {
            get { return this.lastReset.ToString(); }
        }

        /// <summary>
        /// Basic constructor.
        /// </summary>
        /// <param name="core">Reference to the core this will use.</param>
        public UsageStatistics(PresenterCore core)
        {
            Log.Presenter("UsageStatistics");
            this.presenterCore = core;
        }

        /// <summary>
        /// Resets usage statistics and returns the current date and time.
        /// </summary>
        /// <returns>The current date and time.</returns>
        public DateTime Reset()
        {
            this.persistedTxBytes = 0;
            this.persistedRxBytes = 0;
            this.persistedTotalSeconds = 0;

            this.lastReset = DateTime.Now;

            // Writes the file at once, so a reset survives even if the program ends before the
            // next persist.
            this.MakePersistent();

            return this.lastReset;
        }

        /// <summary>
        /// Update and persist the current usage statistics.
        /// </summary>
        /// <param name="core">Reference to the presenter core this will use.</param>
        public static void PersistCurrentStatistics(PresenterCore core)
        {
            // Loads the stored totals, adds the current session from MainRoot, and writes the sum
            // back. Calling it twice in one session adds the same session counts twice.
            UsageStatistics existingStatisitcs = GetPersistedStatistics(core);

            existingStatisitcs.SetPersistenceStatistics();
            existingStatisitcs.MakePersistent();
        }

        /// <summary>
        /// Returns the persisted statistics for usage.
        /// </summary>
        /// <param name="core">Reference to the presenter core this will use.</param>
        /// <returns>The existing statistics.</returns>
        public static UsageStatistics GetPersistedStatistics(PresenterCore core)
        {
            UsageStatistics existingStatistics;

            if (File.Exists(UsageStatistics.GetSettingsFilePath(true)))
            {
                try
                {
                    using (Stream stream = new FileStream(UsageStatistics.GetSettingsFilePath(true), FileMode.Open,
                        FileAccess.Read, FileShare.Read))
                    using (BinaryReader reader = new BinaryReader(stream))
                    {
                        // The file begins with a tag string; a missing tag, short or corrupt file,
                        // or read error gives fresh zero statistics whose reset time is now.
                        if (reader.ReadString() != PersistenceTag)
                        {
                            throw new InvalidDataException();
                        }

                        existingStatistics = new UsageStatistics(core);
                        // ToBinary/FromBinary keep the DateTime kind, so local times read back
                        // unchanged.
                        existingStatistics.lastReset = DateTime.FromBinary(reader.ReadInt64());
                        existingStatistics.persistedTxBytes = reader.ReadUInt64();
                        existingStatistics.persistedRxBytes = reader.ReadUInt64();
                        existingStatistics.persistedTotalSeconds = reader.ReadUInt64();
                    }
                }
                catch
                {
                    existingStatistics = new UsageStatistics(core);
                }
            }
            else
            {
                existingStatistics = new UsageStatistics(core);
            }

            return existingStatistics;
        }

        /// <summary>
        /// Computes total statistics: the sum of what is stored and the current session.
        /// </summary>
        public void GetTotalStatistics()
        {
            this.GetCurrentStatistics();
            // The ulong sums are unchecked and would wrap on overflow.
            this.txBytes = this.persistedTxBytes + this.currentTxBytes;
            this.rxBytes = this.persistedRxBytes + this.currentRxBytes;
            this.totalSeconds = this.persistedTotalSeconds + this.currentTotalSeconds;
        }

        /// <summary>
        /// Returns the file path to the persisted statistics for usage.
        /// </summary>
        /// <param name="isUserSpecific">Flag indicating if regular or factory-specific setting is desired.</param>
        /// <returns>The path to the settings file.</returns>
        private static string GetSettingsFilePath(bool isUserSpecific)
        {
            string filePath = PresenterCore.GetFilePath(isUserSpecific) + "\\UsageStatistics.bin";
            return filePath;
        }

        /// <summary>
        /// Persists the tx bytes, rx bytes, and time duration.
        /// </summary>
        private void MakePersistent()
        {
            // FileMode.Create truncates the file; the write order must match the read order in
            // GetPersistedStatistics.
            using (Stream persistStream = new FileStream(
                                        UsageStatistics.GetSettingsFilePath(true),
                                        FileMode.Create,
                                        FileAccess.Write,
                                        FileShare.None))
            using (BinaryWriter writer = new BinaryWriter(persistStream))
            {
                writer.Write(PersistenceTag);
                writer.Write(this.lastReset.ToBinary());
                writer.Write(this.persistedTxBytes);
                writer.Write(this.persistedRxBytes);
                writer.Write(this.persistedTotalSeconds);
            }
        }

        /// <summary>
        /// Returns the statistics collected from the current port open until close.
        /// </summary>
        private void GetCurrentStatistics()
        {
            this.currentTxBytes = this.presenterCore.MainRoot.TxBytes;
            this.currentRxBytes = this.presenterCore.MainRoot.RxBytes;
            this.currentTotalSeconds = this.presenterCore.MainRoot.TotalSeconds;
        }

        /// <summary>
        /// Set the total statistics as the statistics.
        /// </summary>
        private void SetPersistenceStatistics()
        {
            // After this, the persisted fields already include the current session.
            this.GetTotalStatistics();
            this.persistedTxBytes = this.txBytes;
            this.persistedRxBytes = this.rxBytes;
            this.persistedTotalSeconds = this.totalSeconds;
        }
    }
}
