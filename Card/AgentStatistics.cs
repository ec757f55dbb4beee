using System;
using System.Runtime.InteropServices;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    internal class AgentStatistics : Agent
    {
        /// <summary>
        /// Field order and 64-bit size must match the driver's statistics buffer.
        /// </summary>
        internal struct GprsStatistics
        {
            public UInt64 TxBytes;
            public UInt64 RxBytes;
            public UInt64 TxFrames;
            public UInt64 RxFrames;
            public UInt64 Errors;
            public UInt64 Milliseconds;
        }

        GprsStatistics statistics;
        StatisticsData myData;

        /// <summary>
        /// Two averaging windows for Rx and Tx
        /// </summary>
        int[] myRxAveragingSamples;
        int[] myTxAveragingSamples;
        /// <summary>
        /// Pointer to the last and current latest data
        /// Index value wraps around when it reaches the windowSize
        /// </summary>
        int myNewestIndex;
        /// <summary>
        /// The Size of the windows 
        /// Read it from the card data so that it can be changed in the future
        /// </summary>
        int windowSize;

        /// <summary>
        /// Store the last values since it can start more then once in the same connection 
        /// </summary>
        UInt64 myLastRxTotal;
        UInt64 myLastTxTotal;

        /// <summary>
        /// Store the average while in real time, sum of Rx and Tx samples
        /// </summary>
        UInt64 myRxAverageSum;
        UInt64 myTxAverageSum;

        /// <summary>Initialize object</summary>
        public AgentStatistics(StatisticsData data)
        {
            myData = data;
            Access = AgentAccess.Connected;
            Period = 1000;
            // The window length is read once here; later changes to RateAveragingWindow have no
            // effect, and zero makes the modulo in Parser throw.
            myRxAveragingSamples = new int[myData.RateAveragingWindow];
            myTxAveragingSamples = new int[myData.RateAveragingWindow];

            for (int i = 0; i < myData.RateAveragingWindow; ++i)
            {
                myRxAveragingSamples[i] = 0;
                myTxAveragingSamples[i] = 0;
            }
            myNewestIndex = 0;
            myLastRxTotal = 0;
            myLastTxTotal = 0;
            statistics = new GprsStatistics();
            windowSize = myData.RateAveragingWindow;
        }


        internal void Start()
        {
            Access = AgentAccess.Connected;
            ClearCmds();
            AddCmd(new CmdIo(this, Parser, DeviceIoctlCode.GprsQueryStatistics, null, new GprsStatistics()));
            Register();
        }

        private AgentAction Parser(CmdIo cmd)
        {
            // This is a synchronous subsystem call, so we can use BytesRead
            if (cmd.BytesRead == cmd.OutputLength)
            {
                statistics = (GprsStatistics)Marshal.PtrToStructure(cmd.Output, typeof(GprsStatistics));
                myData.TxBytes = statistics.TxBytes;
                myData.RxBytes = statistics.RxBytes;
                myData.TxFrames = statistics.TxFrames;
                myData.RxFrames = statistics.RxFrames;
                myData.Errors = statistics.Errors;
                myData.Milliseconds = statistics.Milliseconds;

                // Update the averaging window...
                myNewestIndex = (myNewestIndex + 1) % windowSize;

                // It's possible to start the update more then once in a single connection.
                // Reset last samples if the last known value is greater than the current one.
                if (myLastRxTotal > myData.RxBytes
                    || myLastTxTotal > myData.TxBytes)
                {
                    myLastRxTotal = 0;
                    myLastTxTotal = 0;
                }
                //Get the delta in each Window and update latest samples
                myRxAveragingSamples[myNewestIndex] = (int)(myData.RxBytes - myLastRxTotal);
                myTxAveragingSamples[myNewestIndex] = (int)(myData.TxBytes - myLastTxTotal);
                myLastRxTotal = myData.RxBytes;
                myLastTxTotal = myData.TxBytes;

                // Sum the windows Rx and Tx data and get average.
                myRxAverageSum = myTxAverageSum = 0;
                int i = 0;
                for (i = 0; i < windowSize; ++i)
                {
                    myRxAverageSum += (UInt64)myRxAveragingSamples[i];
                    myTxAverageSum += (UInt64)myTxAveragingSamples[i];
                }
                // Divide the sum by the number of samples, which is windowSize.
                myData.RxRate = (myRxAverageSum / (UInt64)windowSize);
                myData.TxRate = (myTxAverageSum / (UInt64)windowSize);

                myData.Notify(true);
                Log.Card(string.Format("msecs {0} Rx {1} Tx {2} AvRx {3} AvTx {4} Window {5}",
                    myData.Milliseconds,
                    myData.RxBytes, myData.TxBytes,
                    myData.RxRate, myData.TxRate,
                    windowSize));
            }
            return AgentAction.Next;
        }
    }
}
