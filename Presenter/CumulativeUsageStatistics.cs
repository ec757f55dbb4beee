namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    using System;
    using System.IO;

    /// <summary>
    /// Bytes sent and received over all sessions since the last cumulative reset, with the total
    /// before that reset and an optional day of the month on which the total resets by itself.
    /// Stored beside UsageStatistics.bin.
    /// </summary>
    [Serializable]
    public class CumulativeUsageStatistics
    {
        private const string PersistenceTag = "CumulativeUsageStatistics";

        /// <summary>
        /// The statistics loaded by GetPersistedStatistics; the static methods work on it.
        /// </summary>
        private static CumulativeUsageStatistics ourStatistics;

        private ulong cumulativeTotal;
        private ulong prevCumulativeTotal;
        private DateTime lastCumulativeReset = DateTime.Now;
        private DateTime nextResetDate = DateTime.MaxValue;

        /// <summary>
        /// Day of the month (1 to 31) of the automatic reset; 0 turns it off.
        /// </summary>
        private int autoResetDay;

        /// <summary>
        /// Gets the bytes sent and received since the last reset.
        /// </summary>
        public ulong PersistedCumulativeTotal
        {
            get { return this.cumulativeTotal; }
        }

        /// <summary>
        /// Gets the formatted total since the last reset.
        /// </summary>
        public string CumulativeFormatted
        {
            get { return PresenterUtilities.FormatByteValue(this.cumulativeTotal); }
        }

        /// <summary>
        /// Gets the formatted total that the last reset cleared.
        /// </summary>
        public string PrevCumulativeFormatted
        {
            get { return PresenterUtilities.FormatByteValue(this.prevCumulativeTotal); }
        }

        /// <summary>
        /// Gets the date and time of the last reset.
        /// </summary>
        public string LastCumulativeResetFormatted
        {
            get { return this.lastCumulativeReset.ToString(); }
        }

        /// <summary>
        /// Gets or sets the day of the month of the automatic reset; 0 means none. A day beyond the
        /// end of a month resets on that month's last day.
        /// </summary>
        public int AutoResetDay
        {
            get { return this.autoResetDay; }
            set { this.autoResetDay = value; }
        }

        /// <summary>
        /// Loads the stored statistics (fresh ones when there is no readable file), applies a
        /// due automatic reset and makes them the ones the static methods update.
        /// </summary>
        /// <param name="core">Reference to the presenter core.</param>
        /// <returns>The statistics.</returns>
        public static CumulativeUsageStatistics GetPersistedStatistics(PresenterCore core)
        {
            CumulativeUsageStatistics statistics = new CumulativeUsageStatistics();

            if (File.Exists(GetSettingsFilePath()))
            {
                try
                {
                    using (Stream stream = new FileStream(GetSettingsFilePath(), FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (BinaryReader reader = new BinaryReader(stream))
                    {
                        if (reader.ReadString() != PersistenceTag)
                        {
                            throw new InvalidDataException();
                        }

                        statistics.lastCumulativeReset = DateTime.FromBinary(reader.ReadInt64());
                        statistics.nextResetDate = DateTime.FromBinary(reader.ReadInt64());
                        statistics.cumulativeTotal = reader.ReadUInt64();
                        statistics.prevCumulativeTotal = reader.ReadUInt64();
                        statistics.autoResetDay = reader.ReadInt32();
                    }
                }
                catch
                {
                    statistics = new CumulativeUsageStatistics();
                }
            }

            ourStatistics = statistics;
            statistics.CheckAutoReset();
            return statistics;
        }

        /// <summary>
        /// Adds the bytes of a statistics update to the total; they are written to disk by
        /// MakeCumulativePersistent.
        /// </summary>
        public static void AddToCumulative(ulong rxBytes, ulong txBytes)
        {
            if (ourStatistics != null)
            {
                ourStatistics.CheckAutoReset();
                ourStatistics.cumulativeTotal += rxBytes + txBytes;
            }
        }

        /// <summary>
        /// Writes the loaded statistics to disk.
        /// </summary>
        public static void MakeCumulativePersistent()
        {
            if (ourStatistics != null)
            {
                ourStatistics.MakePersistent();
            }
        }

        /// <summary>
        /// Keeps the total as the previous total, starts a new one from zero and writes both.
        /// </summary>
        public void ResetCumulative()
        {
            this.prevCumulativeTotal = this.cumulativeTotal;
            this.cumulativeTotal = 0;
            this.lastCumulativeReset = DateTime.Now;
            this.MakePersistent();
        }

        /// <summary>
        /// Sets the next automatic reset to the first AutoResetDay after now, or to never when
        /// AutoResetDay is 0.
        /// </summary>
        public void GenerateNextResetDate()
        {
            if (this.autoResetDay <= 0)
            {
                this.nextResetDate = DateTime.MaxValue;
                return;
            }

            DateTime now = DateTime.Now;
            DateTime next = ResetDateInMonth(now.Year, now.Month);
            if (next <= now)
            {
                DateTime nextMonth = new DateTime(now.Year, now.Month, 1).AddMonths(1);
                next = ResetDateInMonth(nextMonth.Year, nextMonth.Month);
            }
            this.nextResetDate = next;
        }

        private DateTime ResetDateInMonth(int year, int month)
        {
            int day = Math.Min(this.autoResetDay, DateTime.DaysInMonth(year, month));
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// Resets when the automatic reset date has passed and moves it on.
        /// </summary>
        private void CheckAutoReset()
        {
            if (DateTime.Now >= this.nextResetDate)
            {
                this.ResetCumulative();
                this.GenerateNextResetDate();
                this.MakePersistent();
            }
        }

        private static string GetSettingsFilePath()
        {
            return PresenterCore.GetFilePath(true) + "\\CumulativeUsageStatistics.bin";
        }

        private void MakePersistent()
        {
            using (Stream persistStream = new FileStream(GetSettingsFilePath(), FileMode.Create, FileAccess.Write, FileShare.None))
            using (BinaryWriter writer = new BinaryWriter(persistStream))
            {
                writer.Write(PersistenceTag);
                writer.Write(this.lastCumulativeReset.ToBinary());
                writer.Write(this.nextResetDate.ToBinary());
                writer.Write(this.cumulativeTotal);
                writer.Write(this.prevCumulativeTotal);
                writer.Write(this.autoResetDay);
            }
        }
    }
}
