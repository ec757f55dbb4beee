// Stand-in for the GPS receiver's NMEA port on the data card. These machines have no receiver:
// the sentences come, in order and looping, from an NMEA log file named by the environment
// variable WIRELESSMANAGER_NMEA, or else from Gps.nmea beside the program (shipped in stubs/).
// Like the real port, it gives sentences only while the card's receiver is on (AT*E2GPSCTL),
// one fix (one second of sentences) per second.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Device
{
    /// <summary>
    /// The NMEA port of the card's GPS receiver.
    /// </summary>
    public class GpsDevice : IGpsDevice
    {
        /// <summary>The COM port the card's driver gives the NMEA port.</summary>
        private const int NmeaPort = 7;
        private const int FixInterval = 1000;

        private readonly object myLock = new object();
        private string[] mySentences;
        private int myNext;
        private DateTime myLastFix = DateTime.MinValue;

        /// <summary>The port number, when a card with a receiver is in the machine; 0 otherwise.</summary>
        public int FindGpsDevice()
        {
            return DataCard.Inserted == null ? 0 : NmeaPort;
        }

        /// <summary>Opens the NMEA log; false when there is no card or no log.</summary>
        public bool OpenNmeaPort()
        {
            string path = Environment.GetEnvironmentVariable("WIRELESSMANAGER_NMEA");
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(Path.GetDirectoryName(typeof(GpsDevice).Assembly.Location), "Gps.nmea");
            }
            if (DataCard.Inserted == null || !File.Exists(path))
            {
                return false;
            }
            List<string> sentences = new List<string>();
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.StartsWith("$"))
                {
                    sentences.Add(line.Trim());
                }
            }
            lock (myLock)
            {
                mySentences = sentences.ToArray();
                myNext = 0;
            }
            return mySentences.Length > 0;
        }

        public bool IsPortOpen()
        {
            return mySentences != null;
        }

        public void CloseNmeaPort()
        {
            lock (myLock)
            {
                mySentences = null;
            }
        }

        /// <summary>
        /// The next sentence; a GGA, which starts a fix, waits until a second has passed since the
        /// last one. Empty when the receiver is off or the port closed.
        /// </summary>
        public string ReadNmeaPort()
        {
            DataCard card = DataCard.Inserted;
            if (card == null || !card.IsGpsOn)
            {
                Thread.Sleep(FixInterval / 2);
                return string.Empty;
            }
            string sentence;
            lock (myLock)
            {
                if (mySentences == null)
                {
                    return string.Empty;
                }
                sentence = mySentences[myNext];
                myNext = (myNext + 1) % mySentences.Length;
            }
            if (sentence.StartsWith("$GPGGA"))
            {
                int wait = FixInterval - (int)(DateTime.Now - myLastFix).TotalMilliseconds;
                if (wait > 0)
                {
                    Thread.Sleep(wait);
                }
                myLastFix = DateTime.Now;
            }
            return sentence;
        }
    }
}
