/*
 * Reads the subscriber identity and several SIM files through a fixed sequence of AT commands and
 * decodes the results into a shared DataSubscriberSim. The constructor queues seven commands in
 * order, each paired with a parser. The agent framework runs them, and each parser returns an
 * AgentAction that says whether to go on or retry. Most parsers first reset or default their
 * target field, so a failed read leaves a known value. Only the IMSI and EF-AD parsers call
 * Notify, and MncLength is merged across PLMN entries but never reset by this agent.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
	// Defines valid MNC lengths for the SIM
  public enum MncLengthType
  {
    Ambiguous       = 0,    // Not set, or contradictory
    TwoDigit        = 2,
    ThreeDigit      = 3,
    /// <summary>
    /// PlmnParser treats this like any value that differs from what it sees, so an Unknown length
    /// becomes Ambiguous after the first PLMN entry.
    /// </summary>
    Unknown         = -1    // Erased, not read yet
  };

  internal class AgentSubscriberSim: Agent
	{
    /// <summary>
    /// Every parser writes its result here, but only ImsiParser and EfadParser raise Notify.
    /// </summary>
    private DataSubscriberSim myData;
    
    public AgentSubscriberSim(DataSubscriberSim data)
    {
      myData = data;
      Access = AgentAccess.RadioOff | AgentAccess.NoService | AgentAccess.Idle | AgentAccess.Connected;
      // CREG=2 asks the modem for unsolicited +CREG reports that carry location area and cell id;
      // it is the only command whose failure leads to ImmediateRetry.
      AddCmd(new CmdAt(this, "AT+CREG=2", "", 2000, new CmdAtHandler(this.ParserOk)));
      // The last CRSM parameter is the number of bytes read, and the parsers' offsets assume it
      // (17 here, then 47, 4 and 20). The parsers skip the first character of the data token, so
      // byte n of the data sits at index 1+2n.
      AddCmd(new CmdAt(this, "AT+CRSM=176,28486,0,0,17", "+CRSM", 5000, new CmdAtHandler(this.SpnParser)));
      AddCmd(new CmdAt(this, "AT+CRSM=176,28621,0,0,47", "+CRSM", 5000, new CmdAtHandler(this.PlmnParser)));
      AddCmd(new CmdAt(this, "AT+CRSM=176,28589,0,0,4", "+CRSM", 5000, new CmdAtHandler(this.EfadParser)));
      AddCmd(new CmdAt(this, "AT+CRSM=176,28437,0,0,20", "+CRSM", 5000, new CmdAtHandler(this.PLMNModeBitParser)));
      AddCmd(new CmdAt(this, "AT+CIMI", string.Empty, 5000, new CmdAtHandler(this.ImsiParser)));
      AddCmd(new CmdAt(this, "AT+CUAD", "+CUAD", 5000, new CmdAtHandler(this.TechnologyParser)));
      Priority = AgentPriority.Rush;
      Register();
    }

    /// <summary>
    /// Used only for CREG=2: an Ok result moves to the next command, and any other result returns
    /// ImmediateRetry instead of Next.
    /// </summary>
    private AgentAction ParserOk(CmdAt cmd)
    {
      if (cmd.Result == ATCmdResult.Ok)
      {
        return AgentAction.Next;
      }
      else
      {
        return AgentAction.ImmediateRetry;
      }
    }

		private AgentAction ImsiParser(CmdAt cmd)
		{
      // Exactly two response lines are needed and the IMSI comes from the first; at least 6
      // characters are required for the 3-character MNC substring below.
      if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2 && cmd.ResponseLine(0).Length >= 6)
      {
        myData.Imsi = cmd.ResponseLine(0);
        string strMCC = myData.Imsi.Substring(0, 3);
        string strMNC3Digit = myData.Imsi.Substring(3, 3);  // There could be 3 digit MNC Code for NA
        // Both MNC lengths are kept because the IMSI alone does not say which applies, e.g.
        // 310260123456789 gives MCC 310, MNC-3 260 and MNC-2 26.
        string strMNC2Digit = myData.Imsi.Substring(3, 2);
        // Default init before parse
        myData.MobileCountryCode = 0;
        myData.MobileNetworkCode3Digit = 0;
        myData.MobileNetworkCode2Digit = 0;
        int temp;
        // A non-numeric substring leaves the zero set above.
        if (int.TryParse(strMCC, out temp))
        {
          myData.MobileCountryCode = temp;         
        }
        if (int.TryParse(strMNC3Digit, out temp))
        {
          myData.MobileNetworkCode3Digit = temp; 
        }
        if (int.TryParse(strMNC2Digit, out temp))
        {
          myData.MobileNetworkCode2Digit = temp; 
        }
        Log.Card(InfoString() + " CIMI " + myData.Imsi);
        Log.Card(InfoString() + " MCC " + myData.MobileCountryCode);
        Log.Card(InfoString() + " MNC-2 " + myData.MobileNetworkCode2Digit);
        Log.Card(InfoString() + " MNC-3 " + myData.MobileNetworkCode3Digit);
        // Update network provider
        myData.Notify(true);
        return AgentAction.Next;
      }
      else
      {
        Log.Warning(InfoString() + " CIMI failed");
        // Plain Retry here, unlike the ImmediateRetry used by ParserOk.
        return AgentAction.Retry;
      }
    }
    /// <summary>
    /// Falls back to an empty name on any failure and always returns Next, so an unreadable name
    /// never stalls the sequence.
    /// </summary>
    private AgentAction SpnParser(CmdAt cmd)
    {
      string strSpn = string.Empty;
      if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2)
      {
        string[] tokens;
        tokens = Utilities.ParseLine(cmd.ResponseLine(0));
        // Only status words 144 and 0 are accepted as a good read; tokens[2] holds the data as
        // hex.
        if (tokens.Length == 3 && tokens[0].Equals("144") && tokens[1].Equals("0"))
        {
          // Byte boundaries are at odd indexes only, so an FF found at an even index, such as the
          // middle of 0F F0, is skipped by the loop below.
          int i = tokens[2].IndexOf("FF");
          if (i == -1)
          {
            // 35 = 1 + 17*2, the end of the 17 bytes read, so the name runs to the end of the
            // data.
            i = 35;
          }
          else
          {
            while (i % 2 == 0)
            {
              // When no further FF exists, IndexOf returns -1 and -1 % 2 is -1 in C#, so the loop
              // stops and the i > 4 check rejects it.
              i = tokens[2].IndexOf("FF", i + 1);
            }
          }
          // i > 4 needs at least one name byte after the leading byte. Example: data 01414243FF
          // gives i = 9, name hex 414243 and display condition 01.
          if (i > 4)
          {
            string strByte1 = tokens[2].Substring(3, i - 3);
            string strByte2 = tokens[2].Substring(1, 2);
            byte[] arrByte1 = Utilities.StringToHexBytes(strByte1);
            byte[] arrByte2 = Utilities.StringToHexBytes(strByte2);
            myData.DisplayCondition = arrByte2[0];
            // The high bit of the first name byte picks the decoder: if it is set, that byte is
            // dropped and the rest goes to DecodeResponseParameter; if it is clear, all bytes go
            // to Decode7Bit.
            if ((arrByte1[0] & 128) > 0)
            {
              strSpn = Utilities.DecodeResponseParameter(strByte1.Substring(2, strByte1.Length - 2));
            }
            else
            {
              strSpn = EncodedBytes.Decode7Bit(arrByte1);
            }
          }
        }
      }
      myData.ServiceProviderName = strSpn;
      Log.Card("CRSM: " + strSpn);
      return AgentAction.Next;
    }
    private AgentAction PlmnParser(CmdAt cmd)
    {
      // Each PLMN entry fills two slots, and an empty string marks the end, so the j < 29 bound
      // allows at most 15 entries.
      string[] arrStr = new string[31];
      // Cleared first, so PlmnStrings stays null unless the header check below passes.
      myData.PlmnStrings = null;
      if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2)
      {
        string[] tokens;
        tokens = Utilities.ParseLine(cmd.ResponseLine(0));
        if (tokens.Length == 3 && tokens[0].Equals("144") && tokens[1].Equals("0"))
        {
          // Drops the first and last character of the data token before converting the hex to
          // bytes.
          byte[] arrByte = Utilities.StringToHexBytes(tokens[2].Substring(1, tokens[2].Length - 2));
          // Header bytes 0, 2 and 3 must match before entries are read from byte 4.
          if ((arrByte[0] == 163) && (arrByte[2] == 0x80) && (arrByte[3] >= 3) && (arrByte[3] != 255))
          {
            int j = 0;
            System.Text.StringBuilder sb;
            // Entries are 3 bytes each. Reading stops at a 255 that opens an entry, when fewer
            // than 3 bytes remain, or when the array is full.
            for (int i = 4; (i + 2 < arrByte.Length) && (arrByte[i] != 255) && (j < arrStr.Length - 2); i += 3)
            {
              sb = new System.Text.StringBuilder();
              // One digit per nibble, low nibble first; adding 48 turns a nibble into its ASCII
              // digit. Example: bytes 0x13 0x00 0x62 give 31026, and byte 1's high nibble 0 then
              // makes 310260.
              sb.Append((char)((arrByte[i] & 15) + 48));
              sb.Append((char)((arrByte[i] >> 4) + 48));
              sb.Append((char)((arrByte[i + 1] & 15) + 48));
              sb.Append((char)((arrByte[i + 2] & 15) + 48));
              sb.Append((char)((arrByte[i + 2] >> 4) + 48));
              // A high nibble other than 15 is a third MNC digit. The length is merged into
              // MncLength: it is set if it agrees with the current value or the value is
              // Ambiguous; otherwise it becomes Ambiguous.
              if ((arrByte[i + 1] & 240) != 240)
              {
                sb.Append((char)((arrByte[i + 1] >> 4) + 48));
                if (myData.MncLength == MncLengthType.Ambiguous || myData.MncLength == MncLengthType.ThreeDigit)
                {
                  myData.MncLength = MncLengthType.ThreeDigit;
                }
                else
                {
                  myData.MncLength = MncLengthType.Ambiguous;
                }
              }
              // A three-digit entry is stored twice in consecutive slots. A two-digit entry is
              // stored here with five digits and again below with a 0 appended.
              arrStr[j++] = sb.ToString();
              Log.Card("Extracted PLMN = " + sb.ToString());
              if ((arrByte[i + 1] & 240) == 240)
              {
                // Example: bytes 0x13 0xF0 0x62 store 31026 and then 310260.
                sb.Append('0'); 
                Log.Card("Extracted PLMN = " + sb.ToString());
                if ((myData.MncLength == MncLengthType.Ambiguous) || (myData.MncLength == MncLengthType.TwoDigit))
                {
                  myData.MncLength = MncLengthType.TwoDigit;
                }
                else
                {
                  myData.MncLength = MncLengthType.Ambiguous;
                }
              }
              arrStr[j++] = sb.ToString();
              // Keeps an empty string after the last written pair as the end marker.
              arrStr[j] = string.Empty;
            }
            myData.PlmnStrings = arrStr;
          }
        }
        // Logged whenever the read succeeded, even if the header check failed and MncLength kept
        // its earlier value.
        Log.Card("MNC Type is " + myData.MncLength);
      }
      return AgentAction.Next;
    }

    private AgentAction EfadParser(CmdAt cmd)
    {
      // Reset on every run, so any failure leaves Ambiguous.
      myData.MncLengthEfad = MncLengthType.Ambiguous;
      if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2 && cmd.ResponseLine(0).Length >= 4)
      {
        string[] tokens;
        tokens = Utilities.ParseLine(cmd.ResponseLine(0));
        if (tokens.Length == 3 && tokens[0].Equals("144") && tokens[1].Equals("0"))
        {
          string str = tokens[2];
          // Characters 7 and 8 are the fourth data byte and are parsed as decimal, so 02 and 03
          // map to two and three digits.
          string strMncLength = str.Substring(7, 2);
          int temp;
          if (int.TryParse(strMncLength, out temp))
          {
            if (temp == 2)
            {
              myData.MncLengthEfad = MncLengthType.TwoDigit;
            }
            else if (temp == 3)
            {
              myData.MncLengthEfad = MncLengthType.ThreeDigit;
            }
            else
            {
              // Any other number keeps Ambiguous.
              Log.Card(InfoString() + " Invalid MncLengthEfad " + myData.MncLengthEfad);
            }
          }
          //Update the data
          Log.Card(InfoString() + " MncLengthEfad " + myData.MncLengthEfad);
          // Only this path notifies; the failure path below also returns Next, but without Notify.
          myData.Notify(true);
          return AgentAction.Next;
        }
        else if (tokens.Length == 2)
        {
          // A two-token reply carries only the status words, which are logged.
          Log.Warning(InfoString() + "Efad: SW1 " + tokens[0] + " SW2 " + tokens[1]);
        }
      }
      Log.Warning(InfoString() + " Efad failed");
      return AgentAction.Next;
    }
    private AgentAction TechnologyParser(CmdAt cmd)
    {
      // TwoG stands unless the first token of the CUAD reply contains the string tested below.
      myData.SimTechnology = SIMTechnology.TwoG;
      if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2 && cmd.ResponseLine(0).Length >= 3)
      {
        string[] tokens;
        tokens = Utilities.ParseLine(cmd.ResponseLine(0));
        if (tokens[0].Contains("A000000087"))
        {
          myData.SimTechnology = SIMTechnology.ThreeG;
        }
      }
      Log.Card("Technology = " + myData.SimTechnology);
      return AgentAction.Next;
    }

    /// <summary>
    /// Unlike the other parsers, it leaves PLMNModeBit unchanged when the read or the checks fail.
    /// </summary>
    private AgentAction PLMNModeBitParser(CmdAt cmd)
    {
      if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2 && cmd.ResponseLine(0).Length >= 3)
      {
        string[] tokens;
        tokens = Utilities.ParseLine(cmd.ResponseLine(0));
        if (tokens.Length >= 3 && tokens[2] != null && tokens[2].Length >= 40) 
        { 
          // Index 39 is the 20th data byte, the last of the 20 read.
          string clockStatus = tokens[2].Substring(39);
          if (clockStatus != null && clockStatus.Length >= 2)
           {
             int temp = Convert.ToInt32(clockStatus.Substring(0, 2), 16);
             // Example: hex 80 is 128, which shifted right by 7 gives 1; hex 7F gives 0.
             int clockbit = Convert.ToInt32(temp >> 7); // shift 8 bit to 7 bit to see 8th bit (clock)
             myData.PLMNModeBit = clockbit;
            }
        }
      }
      Log.Card("PLMN Mode Bit = " + myData.PLMNModeBit);
      return AgentAction.Next;
    }
  }
}
