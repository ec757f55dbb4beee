/*
 * Samples the RAS connection counters once per pass and derives moving-average byte rates. The
 * single OS command repeats every 1000 ms while the Agency's level is Connected; Stop clears
 * Access to None, and Start only restores Access.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    internal class AgentRasStatistics
	: Agent
    {
	internal AgentRasStatistics( IRas ras, StatisticsData data )
	{
	    myRas = ras;
	    myData = data;
	    Access = AgentAccess.Connected;
	    Period = 1000;

	    // One slot per sample of the averaging window; all slots start at 0, so the rates ramp up
	    // over the first window of passes.
	    myRxAveragingSamples = new int[myData.RateAveragingWindow];
	    myTxAveragingSamples = new int[myData.RateAveragingWindow];
	    for (int i = 0; i < myData.RateAveragingWindow; i++)
	    {
		myRxAveragingSamples[i] = 0;
		myTxAveragingSamples[i] = 0;
	    }
	    myNewestIndex = 0;
	    myLastRxTotal = 0;
	    myLastTxTotal = 0;

	    AddCmd( new CmdOs( this , "RasStatistics",
		new CmdOsHandler(GetStatistics) ) );
	    
	}

	public void Start()
	{
	    Access = AgentAccess.Connected;
	}

	private AgentAction GetStatistics( CmdOs cmd )
	{
	    RasStatistics statistics = myRas.GetStatistics();
	    myData.TxBytes = (UInt64)statistics.DwBytesTx;
	    myData.RxBytes = (UInt64)statistics.DwBytesRx;
	    myData.TxFrames = (UInt64)statistics.DwFramesTx;
	    myData.RxFrames = (UInt64)statistics.DwFramesRx;
	    myData.Errors = (UInt64)statistics.DwCrcError;
	    myData.Milliseconds = (UInt64)statistics.DwConnectDuration;

	    // Compute average rate (aka speed) over some interval
	    int sampleCount = myData.RateAveragingWindow;
	    // The index advances before the write, so the first sample lands in slot 1 and the oldest
	    // slot is overwritten on each pass.
	    myNewestIndex = (myNewestIndex + 1) % sampleCount;
	    // Totals lower than the last ones mean the counters started over; zeroing the last totals
	    // makes this pass's delta the new total instead of a negative value.
	    if (myLastRxTotal > myData.RxBytes
		|| myLastTxTotal > myData.TxBytes)
	    {
		// Rollover or stateInfo issue - flush last stateInfo
		myLastRxTotal = 0;
		myLastTxTotal = 0;
	    }
	    myRxAveragingSamples[myNewestIndex]
		= (int)(myData.RxBytes - myLastRxTotal);
	    myTxAveragingSamples[myNewestIndex]
		= (int)(myData.TxBytes - myLastTxTotal);

	    myLastRxTotal = myData.RxBytes;
	    myLastTxTotal = myData.TxBytes;

	    myRxAverageSum = 0;
	    myTxAverageSum = 0;
	    for (int sample = 0; sample < sampleCount; sample++)
	    {
		myRxAverageSum += (ulong)myRxAveragingSamples[sample];
		myTxAverageSum += (ulong)myTxAveragingSamples[sample];
	    }

	    // The rate is bytes per pass averaged over the window: with a window of 4 holding 100,
	    // 200, 0 and 0, RxRate is 300 / 4 = 75.
	    myData.RxRate = myRxAverageSum / (ulong)sampleCount;
	    myData.TxRate = myTxAverageSum / (ulong)sampleCount;

	    myData.Notify(true);
	    cmd.Notify(String.Format("msecs {0} Rx {1} Tx {2}",
		myData.Milliseconds,
		myData.RxBytes,
		myData.TxBytes));

	    Log.Card(String.Format(
		"msecs {0} Rx {1} Tx {2} RxBps {3} TxBps {4} Window {5}",
		myData.Milliseconds,
		myData.RxBytes,
		myData.TxBytes,
		myData.RxRate,
		myData.TxRate,
		sampleCount));
	    return AgentAction.Next;
	}

	IRas myRas;
	private StatisticsData myData;
	private int[] myRxAveragingSamples;
	private int[] myTxAveragingSamples;
	private int myNewestIndex;
	private ulong myLastRxTotal;
	private ulong myLastTxTotal;
	private ulong myRxAverageSum;
	private ulong myTxAverageSum;
    }
}
