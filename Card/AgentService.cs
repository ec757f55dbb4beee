/*
 * Polls a data card with AT commands to keep a shared ServiceData up to date with network
 * registration, operator identity and radio access technology. It also runs one-shot requests for
 * call forwarding, operator listing and selection, and changes to the radio function level (CFUN).
 * Each public entry point clears the command queue, queues CmdAt objects that each pair a command
 * with a parser, and calls Register. Every parser returns an AgentAction, and all except the two
 * CFUN parsers first record the command's result and error code into ServiceData. Start builds the
 * status sequence: CREG first, then COPS reads in numeric, long and short formats, then a RAT
 * query chosen by card type. Call-forwarding requests keep their type and number in instance
 * fields that the parser reads when the reply arrives, so only the most recent request of each
 * kind is tracked.
 */
using System;
using System.Collections;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Threading;
using System.Resources;

using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Periodically runs AT+COPS and AT+CREG, and interprets
    /// the results
    ///
    /// Broadcom uses *MRINFO; other cards use *ERINFO
    /// </summary>
    class AgentService : Agent
    {
        /// <summary>
        /// Shared status object given to the constructor. Every parser except SetCfunParser and
        /// GetCfunParser writes its result, error code and decoded values into it, then calls
        /// Notify on it or on its sub-objects.
        /// </summary>
        private ServiceData myData;
        /// <summary>
        /// Radio state read only by SetCfunParser and GetCfunParser. It is assigned by OperatorList
        /// and SetCurrentOperator and stays null until one of them runs.
        /// </summary>
        private RadioData myRadioData;
        /// <summary>
        /// Counts consecutive CME error 14 replies to a call-forward query. GetCallForward resets
        /// it, and GetCallForwardParser resets it on success and again after it gives up.
        /// </summary>
        int divertRetryCount;
		/// <summary>
		/// Number written into ServiceData when a set-forward command succeeds as an enable.
		/// SetCallForward stores it before queuing the command so the parser can read it when the
		/// reply comes back.
		/// </summary>
		private string setCallForwardNumber = string.Empty;
		/// <summary>
		/// Chooses which per-type flag, status message and result SetCallForwardParser updates.
		/// Each SetCallForward call overwrites it, so only the latest set request is tracked.
		/// </summary>
		private SetCallForwardType setCallForwardType;
        /// <summary>
        /// Chooses which forwarding results GetCallForwardParser fills in. Each GetCallForward call
        /// overwrites it.
        /// </summary>
        private GetCallForwardType getCallForwardType;
        /// <summary>
        /// Stored by Start and read by RatParser, which uses it to hand the UMTS decision on two
        /// models over to SpeedParser.
        /// </summary>
        private CardModel cardModel;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="data">must be non-null</param>
		public AgentService( ServiceData data )
        {
            myData = data;
            // This period applies to the polling queued by Start. SetCallForward, GetCallForward,
            // OperatorList and SetCurrentOperator each set Period to 0, and no shown method sets
            // it back to 5000.
            Period = 5000;
            // GetCallForward narrows this to Idle and Connected. The constructor is the only shown
            // place that includes NoService.
            Access = AgentAccess.NoService | AgentAccess.Idle | AgentAccess.Connected;
        }

        /// <summary>
        /// Subscribe for status
        /// </summary>
        /// <param name="card">from Card.Card</param>
        internal void Start(CardType card, CardModel cardModel)
        {
            // Must be stored before the queue runs, because RatParser reads it when the ERINFO
            // reply arrives.
            this.cardModel = cardModel;
            // The queue is rebuilt each time Start runs, which drops any commands a one-shot
            // request had queued.
            ClearCmds();
            // Registration is checked first. RegistrationParser returns Next only when ServiceData
            // reports registered, and Abort in every other case.
            AddCmd( new CmdAt( this, "AT+CREG?", "+CREG", 10000, RegistrationParser ) );
            // Each AT+COPS=3,n sets the operator format for the AT+COPS? read that follows: 2
            // (numeric) feeds PlmnParser, and 0 (long) and 1 (short) feed the two NameParser
            // calls. NameParser tells those two apart by the format field in the reply.
            AddCmd( new CmdAt( this, "AT+COPS=3,2", "+COPS", 10000, SetOperatorFormatParser ) );
            AddCmd( new CmdAt( this, "AT+COPS?", "+COPS", 20000, PlmnParser ) );
            AddCmd( new CmdAt( this, "AT+COPS=3,0", "+COPS", 10000, SetOperatorFormatParser ) );
            AddCmd( new CmdAt( this, "AT+COPS?", "+COPS", 20000, NameParser ) );
            // The short-name read runs last, so after a full pass the card is left in short
            // format. The next pass sets format 2 again before it reads the PLMN.
            AddCmd( new CmdAt( this, "AT+COPS=3,1", "+COPS", 10000, SetOperatorFormatParser ) );
            AddCmd( new CmdAt( this, "AT+COPS?", "+COPS", 20000, NameParser ) );
            // Broadcom cards report RAT through *MRINFO as two fields, and other cards use
            // *ERINFO. RatParser hands a two-field ERINFO reply to the Broadcom parser.
            if ( card == CardType.Broadcom )
            {
                AddCmd(new CmdAt(this, "AT*MRINFO?", "*MRINFO", 5000, BroadcomRatParser));
            }
            else
            {
                AddCmd(new CmdAt(this, "AT*ERINFO?", "*ERINFO", 5000, RatParser));
                // Only these two models also query AT+CGEQNEG. For them RatParser returns Next on
                // a UMTS level of 1, and SpeedParser, queued right after it, then chooses between
                // Umts and Hsdpa.
                if (cardModel == CardModel.MD300 || cardModel == CardModel.PC300)
                {
                    // Unlike the other reads, this one is queued with an empty expected prefix.
                    AddCmd(new CmdAt(this, "AT+CGEQNEG", "", 5000, SpeedParser));
                }
            }
            Register();
        }

        /// <summary>
        /// LostService
        /// </summary>
        /// <returns></returns>
        private AgentAction LostService()
        {
            // Erases and notifies only while a service type is recorded. When ServiceType is
            // already None, it returns Abort without logging or notifying.
            if (myData.ServiceType != ServiceType.None)
            {
                Log.Card(InfoString() + " Lost Service!");
                // Erase runs before Notify, so listeners are notified after the data has been
                // cleared.
                myData.Erase();
                myData.Notify( true );
            }
            return AgentAction.Abort;
        }

        /// <summary>
        /// RegistrationParser
        /// </summary>
        /// <returns></returns>
        private AgentAction RegistrationParser(CmdAt cmd)
        {
            // status stays 0 if the reply has fewer than two fields or the second field does not
            // parse. The switch below maps 0 to RegistrationType.None.
            int status = 0;
            // The previous value is kept so the lost-registration branch fires only on a
            // transition, not on every poll while unregistered.
            RegistrationType saveReg = myData.Registration;

            myData.LatestATCmdResult = cmd.Result;
            myData.ErrorCode = cmd.ErrorCode;

            // Exactly two response lines are required, and only the first is parsed. An Ok result
            // with any other line count changes nothing beyond the recorded result and error code,
            // and ends with Abort.
            if ( cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2 )
            {
                string[] fields = Utilities.ParseLine( cmd.ResponseLine( 0 ) );

                if ( fields.Length > 1 )
                {
                    int.TryParse( fields[1], out status );
                }
                // Location area and cell id are read only when at least four fields come back;
                // shorter replies keep the previous values. For example, fields 0, 5, "1A2B",
                // "00C3" give status 5 (Roaming), LocationAreaCode 1A2B and CellId 00C3 once
                // spaces and quotes are trimmed.
                if ( fields.Length > 3 )
                {
                    char[] charsToTrim = { ' ', '"' };
                    myData.LocationAreaCode = fields[2].Trim( charsToTrim );
                    myData.CellId = fields[3].Trim( charsToTrim );
                }
                switch ( status )
                {
                    case 1: myData.Registration = RegistrationType.Home; break;
                    case 2: myData.Registration = RegistrationType.Searching; break;
                    case 3: myData.Registration = RegistrationType.Denied; break;
                    case 4: myData.Registration = RegistrationType.Unknown; break;
                    case 5: myData.Registration = RegistrationType.Roaming; break;
                    // Any status outside 1 to 5, including a parse failure read as 0, becomes
                    // None.
                    default: myData.Registration = RegistrationType.None; break;
                }

                // got service
                if ( myData.IsRegistered )
                {
                    // This is the only path in this parser that returns Next; every other outcome
                    // falls through to Abort.
                    return AgentAction.Next;
                }
                // lost it
                else if ( myData.Registration != saveReg )
                {
                    Log.Card( "AgentService lost registration" );
                    myData.LongOperatorName = string.Empty;
                    myData.ShortOperatorName = string.Empty;
                    myData.ServiceType = ServiceType.None;
                    myData.Notify( true );
                }
            }
            else if ( cmd.Result == ATCmdResult.Error
                || cmd.Result == ATCmdResult.CmeError
                || cmd.Result == ATCmdResult.CmsError )
            {
                // something very bad happened
                Log.Card( "AgentService CREG returns Error" );
                myData.LongOperatorName = string.Empty;
                myData.ShortOperatorName = string.Empty;
                myData.ServiceType = ServiceType.None;
                myData.Notify( true );
            }

            return AgentAction.Abort;
        }

        /// <summary>
        /// Parse the "name" response
        /// </summary>
        private AgentAction NameParser( CmdAt cmd )
        {
            // Result and error code are recorded before any check, so they describe this read even
            // when the reply is rejected.
            myData.LatestATCmdResult = cmd.Result;
            myData.ErrorCode = cmd.ErrorCode;

            // Defaults to false, so a reply whose mode or format field fails to parse is stored as
            // the long name.
            bool isShort = false;

            // Seen in the field on network barred.
            if ( cmd.Result == ATCmdResult.CmeError )
            {
                return LostService();
            }

            if ( cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2 )
            {
                string name = string.Empty;

                // LostService
                if ( cmd.ResponseLine( 0 ) == "0" )
                {
                    return LostService();
                }

                string[] fields = Utilities.ParseLine( cmd.ResponseLine( 0 ) );

                // Has atleast one element in Name field.
                //
                if ( fields.Length >= 3 )
                {
                    int mode;
                    int field;
                    // Both numbers must parse for the name to be taken. If either fails, name
                    // stays empty, becomes Operator_Unknown below, and is stored as the long name.
                    if ( int.TryParse( fields[0], out mode ) && int.TryParse( fields[1], out field ) )
                    {
                        // Format 1 is the short form that Start selects with AT+COPS=3,1. Any
                        // other value, including 0 and 2, is stored as the long name.
                        isShort = ( field == 1 );
                        // Only double quotes are trimmed; surrounding spaces are kept.
                        name = fields[2].Trim( new char[] { '\"' } );
                    }

                    // Operator unable to provide a name
                    //
                    if ( string.IsNullOrEmpty( name ) )
                    {
                        name = MiscStrings.Operator_Unknown;
                    }
                    // The short name is overwritten on every read and never triggers a
                    // notification.
                    if ( isShort )
                    {
                        myData.ShortOperatorName = name;
                    }
                    // only update & notify if different
                    else
                    {
                        // The new long name is stored whenever it differs, but listeners are
                        // notified only if HasService is true. A change seen without service is
                        // therefore not reported later.
                        if ( name != myData.LongOperatorName )
                        {
                            Log.Card( InfoString() + " Network Name Changed: " + name );
                            myData.LongOperatorName = name;
                            if ( myData.HasService )
                            {
                                myData.Notify( true );
                            }
                        }
                    }
                    // NameParser returns Next after any reply with at least three fields, whether
                    // or not the name was readable.
                    return AgentAction.Next;
                }
            }
            // Reached on a non-Ok result other than a CME error, on a line count other than two,
            // or on fewer than three fields.
            Log.Card( InfoString() + " Invalid COPS response" );
            myData.IsValid = false;
            return AgentAction.Abort;

        }

        /// <summary>
        /// Parse the "plmn" response
        /// </summary>
        private AgentAction PlmnParser( CmdAt cmd )
        {
            myData.LatestATCmdResult = cmd.Result;
            myData.ErrorCode = cmd.ErrorCode;

            // A CME error counts as lost service, as in NameParser.
            if ( cmd.Result == ATCmdResult.CmeError )
            {
                return LostService();
            }
            // Any other non-Ok result or line count leaves Plmn unchanged and still returns Next,
            // unlike NameParser, which returns Abort on a bad reply.
            if ( cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2 )
            {
                string[] fields = Utilities.ParseLine( cmd.ResponseLine( 0 ) );
                // Only a reply with exactly four fields yields a PLMN, taken from the third field
                // with quotes removed. A three-field or five-field reply clears Plmn.
                if ( fields.Length == 4 )
                {
                    myData.Plmn = fields[2].Trim( new char[] { '\"' } );
                }
                else
                {
                    myData.Plmn = string.Empty;
                }
            }

            return AgentAction.Next;
        }

        /// <summary>
        /// BroadcomRatParser
        /// </summary>
        private AgentAction BroadcomRatParser( CmdAt cmd )
        {
            // This parser is also called from RatParser for two-field ERINFO replies; the same
            // command's result and error code are then recorded a second time.
            myData.LatestATCmdResult = cmd.Result;
            myData.ErrorCode = cmd.ErrorCode;

            if ( cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2 )
            {
                int gprs, umts;

                string[] fields = Utilities.ParseLine( cmd.ResponseLine( 0 ) );
                if ( fields.Length > 1 )
                {
                    // TryParse sets the value to 0 when a field does not parse, so an unreadable
                    // field counts as no service of that kind.
                    int.TryParse( fields[0], out gprs );
                    int.TryParse( fields[1], out umts );
                    ServiceType service;
                    // UMTS takes precedence over GPRS. Fields 1,2 give Hsdpa, 0,1 give Umts, 2,0
                    // give Edge, 1,0 give Gprs and 0,0 give None.
                    if ( umts > 1 )
                    {
                        service = ServiceType.Hsdpa;
                    }
                    else if ( umts == 1 )
                    {
                        service = ServiceType.Umts;
                    }
                    else if ( gprs > 1 )
                    {
                        service = ServiceType.Edge;
                    }
                    else if ( gprs == 1 )
                    {
                        service = ServiceType.Gprs;
                    }
                    else
                    {
                        service = ServiceType.None;
                    }
                    // Notifies only on a change, so a steady service type raises no event on each
                    // poll.
                    if ( service != myData.ServiceType )
                    {
                        myData.ServiceType = service;
                        myData.Notify( true );
                    }
                    // Returns Abort even on success; this is the last command Start queues for
                    // Broadcom cards.
                    return AgentAction.Abort;
                }
            }
            // A non-Ok result, a line count other than two, or a single field marks ServiceData
            // invalid.
            Log.Card( InfoString() + " Invalid MRINFO" );
            myData.IsValid = false;
            return AgentAction.Abort;
        }

        /// <summary>
        /// RatParser
        /// </summary>
        private AgentAction RatParser( CmdAt cmd )
        {
            myData.LatestATCmdResult = cmd.Result;
            myData.ErrorCode = cmd.ErrorCode;

            if ( cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2 )
            {
                int gprs, umts;

                string[] fields = Utilities.ParseLine( cmd.ResponseLine( 0 ) );
                // Two fields mean the Broadcom layout. The whole command is reparsed by
                // BroadcomRatParser, which reads fields 0 and 1 instead of 1 and 2.
                if ( fields.Length == 2 )
                {
                    Log.Warning("AgentService using 2-parameter RAT Parser");
                    return BroadcomRatParser(cmd);
                }
                // With three or more fields the first one is skipped and the levels come from the
                // second and third. For example, 0,2,1 gives gprs 2 and umts 1, and the UMTS-first
                // order below makes that Umts.
                if ( fields.Length > 2 )
                {
                    int.TryParse( fields[1], out gprs );
                    int.TryParse( fields[2], out umts );
                    ServiceType service;
                    if ( umts > 1 )
                    {
                        service = ServiceType.Hsdpa;
                    }
                    else if ( umts == 1 )
                    {
                        // On these two models a UMTS level of 1 is not final. Next is returned
                        // without touching ServiceType, and SpeedParser sets it from the
                        // negotiated rate.
                        if (cardModel == CardModel.MD300 || cardModel == CardModel.PC300)
                        {
                            return AgentAction.Next;
                        }
                        service = ServiceType.Umts;
                    }
                    else if ( gprs > 1 )
                    {
                        service = ServiceType.Edge;
                    }
                    else if ( gprs == 1 )
                    {
                        service = ServiceType.Gprs;
                    }
                    else
                    {
                        service = ServiceType.None;
                    }
                    // As in the Broadcom parser, listeners are notified only when the service type
                    // changes.
                    if ( service != myData.ServiceType )
                    {
                        myData.ServiceType = service;
                        myData.Notify( true );
                    }
                    return AgentAction.Abort;
                }
            }
            else if ( cmd.Result == ATCmdResult.Error )
            {
                // occasional error in firmware terminal
                // if you retry enough times it will succeed
                return AgentAction.Retry;
            }

            Log.Card( InfoString() + " Invalid ERINFO" );
            myData.IsValid = false;
            return AgentAction.Abort;
        }

        /// <summary>
        /// SpeedParser
        /// </summary>
        private AgentAction SpeedParser(CmdAt cmd)
        {
            // Starts as Umts, which stands if the reply is not Ok, has a line count other than
            // two, has fewer than five fields, or reports a rate of 384 or less. SetCfun-style
            // error handling is absent here: no reply marks the data invalid.
            ServiceType service = ServiceType.Umts;
            myData.LatestATCmdResult = cmd.Result;
            myData.ErrorCode = cmd.ErrorCode;

            if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2)
            {
                int gprs;

                string[] fields = Utilities.ParseLine(cmd.ResponseLine(0));
                // The fourth field is compared with 384. A value of 3600 gives Hsdpa, exactly 384
                // stays Umts, and an unparsable field reads as 0 and stays Umts.
                if (fields.Length > 4)
                {
                    int.TryParse(fields[3], out gprs);
                    if (gprs > 384)
                    {
                        service = ServiceType.Hsdpa;
                    }
                }
            }
            // Notifies only when the result differs from the stored service type, then returns
            // Abort as the last queued read.
            if (service != myData.ServiceType)
            {
                myData.ServiceType = service;
                myData.Notify(true);
            }
            return AgentAction.Abort;
        }
        
        /// <summary>
		/// SetCallForward
		/// </summary>
		public void SetCallForward( string cmd, string callForwardNumber, SetCallForwardType callForwardType )
        {
            // Replaces the polling queue with this single command, and cmd is sent exactly as
            // given. Unlike GetCallForward, Access is left unchanged.
            ClearCmds();
            // Queued with a null expected prefix and a 60000 timeout, twice the timeout of a
            // forwarding query.
            CmdAt CF = new CmdAt(this, cmd, null, 60000, SetCallForwardParser);
            
            // Number and type are stored before Register because SetCallForwardParser reads them
            // when the reply arrives. A second call made before then overwrites them.
            setCallForwardNumber = callForwardNumber;
            setCallForwardType = callForwardType;

            Period = 0;
            AddCmd( CF );
            Register();
        }

        /// <summary>
		/// SetCallForwardParser
		/// </summary>
		private AgentAction SetCallForwardParser( CmdAt cmd )
        {
            Utilities.CultureOverride();

            myData.LatestATCmdResult = cmd.Result;
            myData.ErrorCode = cmd.ErrorCode;

            // This first switch runs for every result, success or failure. It marks the type's
            // routine as returned and shows that type's message while other set routines are still
            // outstanding, then clears the message once HaveAllCallForwardingSetRoutinesReturned
            // is true. None is handled like VoiceAlways throughout this parser.
            switch (setCallForwardType)
            {
                case SetCallForwardType.None:
                case SetCallForwardType.VoiceAlways:

                    myData.HasVoiceAlwaysCallForwardingNumberSetRoutineReturned = true;

                    if (!myData.HaveAllCallForwardingSetRoutinesReturned())
                    {
                        myData.StatusMessage = Messages.CallForwardingApply_Message_VoiceAlways;
                    }
                    else
                    {
                        myData.StatusMessage = string.Empty;
                    }

                    // objDivertCallMessage is notified for every type, so the status text updates
                    // on each reply.
                    myData.objDivertCallMessage.Notify(true);
                    break;

                case SetCallForwardType.VoiceMobileBusy:

                    myData.HasVoiceMobileBusyCallForwardingNumberSetRoutineReturned = true;

                    if(!myData.HaveAllCallForwardingSetRoutinesReturned())
                    {
                        myData.StatusMessage = Messages.CallForwardingApply_Message_VoiceMobileBusy;
                    }
                    else
                    {
                        myData.StatusMessage = string.Empty;
                    }

                    myData.objDivertCallMessage.Notify(true);
                    break;

                case SetCallForwardType.VoiceNoReply:

                    myData.HasVoiceNoReplyCallForwardingNumberSetRoutineReturned = true;

                    if(!myData.HaveAllCallForwardingSetRoutinesReturned())
                    {
                        myData.StatusMessage = Messages.CallForwardingApply_Message_VoiceNoReply;
                    }
                    else
                    {
                        myData.StatusMessage = string.Empty;
                    }

                    myData.objDivertCallMessage.Notify(true);
                    break;

                case SetCallForwardType.VoiceNotReachable:

                    myData.HasVoiceNotReachableCallForwardingNumberSetRoutineReturned = true;

                    if(!myData.HaveAllCallForwardingSetRoutinesReturned())
                    {
                        myData.StatusMessage = Messages.CallForwardingApply_Message_VoiceNotReachable;
                    }
                    else
                    {
                        myData.StatusMessage = string.Empty;
                    }

                    myData.objDivertCallMessage.Notify(true);
                    break;

                case SetCallForwardType.FaxAlways:

                    myData.HasFaxAlwaysCallForwardingNumberSetRoutineReturned = true;

                    if (!myData.HaveAllCallForwardingSetRoutinesReturned())
                    {
                        myData.StatusMessage = Messages.CallForwardingApply_Message_FaxAlways;
                    }
                    else
                    {
                        myData.StatusMessage = string.Empty;
                    }

                    myData.objDivertCallMessage.Notify(true);
                    break;

                case SetCallForwardType.DataSyncAlways:

                    myData.HasDataSyncAlwaysCallForwardingNumberSetRoutineReturned = true;

                    if (!myData.HaveAllCallForwardingSetRoutinesReturned())
                    {
                        myData.StatusMessage = Messages.CallForwardingApply_Message_DataSync_Always;
                    }
                    else
                    {
                        myData.StatusMessage = string.Empty;
                    }

                    myData.objDivertCallMessage.Notify(true);
                    break;

                case SetCallForwardType.DataAsyncAlways:

                    myData.HasDataAsyncAlwaysCallForwardingNumberSetRoutineReturned = true;

                    if (!myData.HaveAllCallForwardingSetRoutinesReturned())
                    {
                        myData.StatusMessage = Messages.CallForwardingApply_Message_DataAsync_Always;
                    }
                    else
                    {
                        myData.StatusMessage = string.Empty;
                    }

                    myData.objDivertCallMessage.Notify(true);
                    break;
            }

            // Only an Ok result counts as success. Any other result, including a timeout, records
            // EnableDisableFailure and sets DivertCall to false.
            if (cmd.Result == ATCmdResult.Ok)
            {
                // Enable versus disable is decided from the command text. If it contains 0,1, 1,1,
                // 2,1 or 3,1, the request counts as an enable and the stored number is saved with
                // EnableSuccess; otherwise it counts as a disable, the number is cleared, and
                // DisableSuccess is recorded.
                if ((cmd.Command.Contains("0,1")) || (cmd.Command.Contains("1,1")) || (cmd.Command.Contains("2,1")) || (cmd.Command.Contains("3,1")))
                {
                    switch (setCallForwardType)
                    {
                        case SetCallForwardType.None:
                        case SetCallForwardType.VoiceAlways:

                            myData.CallForwardResultVoiceAlways = DivertCallResults.EnableSuccess;
                            myData.CallForwardNumberVoiceAlways = setCallForwardNumber;

                            break;
                        case SetCallForwardType.VoiceMobileBusy:

                            myData.CallForwardResultVoiceMobileBusy = DivertCallResults.EnableSuccess;
                            myData.CallForwardNumberVoiceMobileBusy = setCallForwardNumber;

                            break;
                        case SetCallForwardType.VoiceNoReply:

                            myData.CallForwardResultVoiceNoReply = DivertCallResults.EnableSuccess;
                            myData.CallForwardNumberVoiceNoReply = setCallForwardNumber;

                            break;
                        case SetCallForwardType.VoiceNotReachable:

                            myData.CallForwardResultVoiceNotReachable = DivertCallResults.EnableSuccess;
                            myData.CallForwardNumberVoiceNotReachable = setCallForwardNumber;

                            break;
                        case SetCallForwardType.FaxAlways:

                            myData.CallForwardResultFaxAlways = DivertCallResults.EnableSuccess;
                            myData.CallForwardNumberFaxAlways = setCallForwardNumber;

                            break;

                        // Sync and async data share the DataAlways result and number, so the two
                        // request types overwrite each other.
                        case SetCallForwardType.DataSyncAlways:

                            myData.CallForwardResultDataAlways = DivertCallResults.EnableSuccess;
                            myData.CallForwardNumberDataAlways = setCallForwardNumber;

                            break;

                        case SetCallForwardType.DataAsyncAlways:

                            myData.CallForwardResultDataAlways = DivertCallResults.EnableSuccess;
                            myData.CallForwardNumberDataAlways = setCallForwardNumber;

                            break;

                    }
                }
                else
                {
                    switch (setCallForwardType)
                    {
                        case SetCallForwardType.None:
                        case SetCallForwardType.VoiceAlways:

                            myData.CallForwardResultVoiceAlways = DivertCallResults.DisableSuccess;
                            myData.CallForwardNumberVoiceAlways = string.Empty;

                            break;

                        case SetCallForwardType.VoiceMobileBusy:

                            myData.CallForwardResultVoiceMobileBusy = DivertCallResults.DisableSuccess;
                            myData.CallForwardNumberVoiceMobileBusy = string.Empty;

                            break;

                        case SetCallForwardType.VoiceNoReply:

                            myData.CallForwardResultVoiceNoReply = DivertCallResults.DisableSuccess;
                            myData.CallForwardNumberVoiceNoReply = string.Empty;

                            break;

                        case SetCallForwardType.VoiceNotReachable:
                            
                            myData.CallForwardResultVoiceNotReachable = DivertCallResults.DisableSuccess;
                            myData.CallForwardNumberVoiceNotReachable = string.Empty;

                            break;

                        case SetCallForwardType.FaxAlways:

                            myData.CallForwardResultFaxAlways = DivertCallResults.DisableSuccess;
                            myData.CallForwardNumberFaxAlways = string.Empty;

                            break;

                        case SetCallForwardType.DataSyncAlways:

                            myData.CallForwardResultDataAlways = DivertCallResults.DisableSuccess;
                            myData.CallForwardNumberDataAlways = string.Empty;

                            break;

                        case SetCallForwardType.DataAsyncAlways:

                            myData.CallForwardResultDataAlways = DivertCallResults.DisableSuccess;
                            myData.CallForwardNumberDataAlways = string.Empty;

                            break;

                    }
                }
                
                // DivertCall plus notifyDivertCall report the outcome of this one request. Next is
                // returned on both success and failure.
                myData.DivertCall = true; // Call Divert Setting has Completed Successfully.
                myData.notifyDivertCall();
                return AgentAction.Next;
            }
            else
            {
                // On failure only the result is changed; the stored forwarding number keeps its
                // previous value.
                switch(setCallForwardType)
                {
                    case SetCallForwardType.None:
                    case SetCallForwardType.VoiceAlways:
                        myData.CallForwardResultVoiceAlways = DivertCallResults.EnableDisableFailure; break;

                    case SetCallForwardType.VoiceMobileBusy:
                        myData.CallForwardResultVoiceMobileBusy = DivertCallResults.EnableDisableFailure; break;

                    case SetCallForwardType.VoiceNoReply:
                        myData.CallForwardResultVoiceNoReply = DivertCallResults.EnableDisableFailure; break;

                    case SetCallForwardType.VoiceNotReachable:
                        myData.CallForwardResultVoiceNotReachable = DivertCallResults.EnableDisableFailure; break;

                    case SetCallForwardType.FaxAlways:
                        myData.CallForwardResultFaxAlways = DivertCallResults.EnableDisableFailure; break;

                    case SetCallForwardType.DataSyncAlways:
                        myData.CallForwardResultDataAlways= DivertCallResults.EnableDisableFailure; break;

                    case SetCallForwardType.DataAsyncAlways:
                        myData.CallForwardResultDataAlways = DivertCallResults.EnableDisableFailure; break;
                }


                myData.DivertCall = false;//Call Divert has not been Set.
                myData.notifyDivertCall();
                return AgentAction.Next;
            }
        }

       /// <summary>
		/// GetCallForward
		/// </summary>
        public void GetCallForward(string cmd, GetCallForwardType callForwardType)
        {
            // Reset for each new query, so network-busy retries from an earlier query do not count
            // against this one.
            divertRetryCount = 0;
            ClearCmds();
            // The reply is expected to carry +CCFC lines, one per reported forwarding class.
            AddCmd(new CmdAt(this, cmd, "+CCFC", 30000, GetCallForwardParser));

            this.getCallForwardType = callForwardType;
            Period = 0;
            // Narrows access to Idle and Connected. The constructor's value also includes
            // NoService, and no shown method restores it.
            Access = AgentAccess.Idle | AgentAccess.Connected;
            Register();
        }

       /// <summary>
		/// GetCallForwardParser
		/// </summary>
		private AgentAction GetCallForwardParser( CmdAt cmd )
        {
            string[] tmpfields;         //Each Line of Response can have a max of 4 fields

            Utilities.CultureOverride();

            myData.LatestATCmdResult = cmd.Result;
            myData.ErrorCode = cmd.ErrorCode;

            // Unlike the set parser, the retrieve message is set for every reply of this type,
            // before the result is checked and without testing whether other retrieve routines are
            // still pending.
            switch (getCallForwardType)
            {
                case GetCallForwardType.None:
                case GetCallForwardType.Unconditional:
                    myData.HasUnconditionalCallForwardingRetrieveRoutineReturned = true;
                    myData.StatusMessage = Messages.CallForwardingRetrieve_Message_Unconditional;
                    myData.objDivertCallMessage.Notify(true);
                    break;

                    case GetCallForwardType.MobileBusy:
                    myData.HasMobileBusyCallForwardingRetrieveRoutineReturned = true;
                    myData.StatusMessage = Messages.CallForwardingRetrieve_Message_MobileBusy;
                    myData.objDivertCallMessage.Notify(true);
                    break;
                    
                    case GetCallForwardType.NoReply:
                    myData.HasNoReplyCallForwardingRetrieveRoutineReturned = true;
                    myData.StatusMessage = Messages.CallForwardingRetrieve_Message_NoReply;
                    myData.objDivertCallMessage.Notify(true);
                    break;

                    case GetCallForwardType.NotReachable:
                    myData.HasNotReachableCallForwardingRetrieveRoutineReturned = true;
                    myData.StatusMessage = Messages.CallForwardingRetrieve_Message_NotReachable;
                    myData.objDivertCallMessage.Notify(true);
                    break;

            }


            if (cmd.Result == ATCmdResult.Ok)
            {
                // Every response line except the last is parsed as status, class, number and
                // further fields. For example, 1,1,"12345",129 is handled as active forwarding of
                // class 1 (voice) to 12345.
                for (int i = 0; i < cmd.ResponseCount - 1; i++)
                {
                    //Parse Current Received Line without any prefix
                    tmpfields = Utilities.ParseLine(cmd.ResponseLine(i));

                    // Reset on each parsed line, so any reply with an Ok result clears the
                    // network-busy retry count.
                    divertRetryCount = 0;
                    if (tmpfields[0] != null && tmpfields[0].Trim() == "1")//CallForward Active
                    {
                        string calForwardNumber = string.Empty;
                        if (tmpfields[2] != null)
                        {
                            // Quotes are trimmed from the number; spaces are kept.
                            calForwardNumber = tmpfields[2].Trim(new char[] { '\"' });
                        }
                        
                        switch (this.getCallForwardType)
                        {
                            case GetCallForwardType.None:

                            case GetCallForwardType.Unconditional:
                                // Unconditional queries map class 1 to voice, 4 to fax, and 2, 16
                                // or 32 to data; other classes are ignored. The conditional types
                                // read only class 1.
                                switch (tmpfields[1])
                                {
                                    case "1":
                                        myData.CallForwardNumberVoiceAlways = calForwardNumber;
                                        myData.CallForwardResultVoiceAlways = DivertCallResults.RetrieveSuccess;
                                        break;

                                    case "4":
                                        myData.CallForwardNumberFaxAlways = calForwardNumber;
                                        myData.CallForwardResultFaxAlways = DivertCallResults.RetrieveSuccess;
                                        break;

                                    case "2":
                                    case "16":
                                    case "32":
                                        // Three data classes share one slot, so when more than one
                                        // is active the last line processed wins.
                                        myData.CallForwardNumberDataAlways = calForwardNumber;
                                        myData.CallForwardResultDataAlways = DivertCallResults.RetrieveSuccess;
                                        break;
                                }
                                break;

                            case GetCallForwardType.MobileBusy:
                                switch (tmpfields[1])
                                {
                                    case "1":
                                        myData.CallForwardNumberVoiceMobileBusy = calForwardNumber;
                                        myData.CallForwardResultVoiceMobileBusy = DivertCallResults.RetrieveSuccess;
                                        break;
                                }
                                break;

                            case GetCallForwardType.NoReply:
                                switch (tmpfields[1])
                                {
                                    case "1":
                                        myData.CallForwardNumberVoiceNoReply = calForwardNumber;
                                        myData.CallForwardResultVoiceNoReply = DivertCallResults.RetrieveSuccess;
                                        break;
                                }
                                break;

                            case GetCallForwardType.NotReachable:
                                switch (tmpfields[1])
                                {
                                    case "1":
                                        myData.CallForwardNumberVoiceNotReachable = calForwardNumber;
                                        myData.CallForwardResultVoiceNotReachable = DivertCallResults.RetrieveSuccess;
                                        break;
                                }
                                break;
                        }

                    }

                    // An inactive line records NotActive but leaves the stored number as it was.
                    // Lines whose status is neither 0 nor 1 change nothing.
                    if (tmpfields[0] != null && tmpfields[0].Trim() == "0")//if Not Active
                    {
                        switch (this.getCallForwardType)
                        {
                            case GetCallForwardType.None:
                            case GetCallForwardType.Unconditional:
                                switch (tmpfields[1])
                                {
                                    case "1":
                                        myData.CallForwardResultVoiceAlways = DivertCallResults.NotActive;
                                        break;

                                    case "4":
                                        myData.CallForwardResultFaxAlways = DivertCallResults.NotActive;
                                        break;

                                    case "2":
                                    case "16":
                                    case "32":
                                        myData.CallForwardResultDataAlways = DivertCallResults.NotActive;
                                        break;
                                }
                                break;

                            case GetCallForwardType.MobileBusy:
                                switch (tmpfields[1])
                                {
                                    case "1":
                                        myData.CallForwardResultVoiceMobileBusy = DivertCallResults.NotActive;
                                        break;
                                }
                                break;

                            case GetCallForwardType.NoReply:
                                switch (tmpfields[1])
                                {
                                    case "1":
                                        myData.CallForwardResultVoiceNoReply = DivertCallResults.NotActive;
                                        break;
                                }
                                break;

                            case GetCallForwardType.NotReachable:
                                switch (tmpfields[1])
                                {
                                    case "1":
                                        myData.CallForwardResultVoiceNotReachable = DivertCallResults.NotActive;
                                        break;
                                }
                                break;
                        }

                    }
                }
                // One notification is sent after all lines are processed, then Next is returned.
                myData.notifyDivertCall();
                return AgentAction.Next;
            }
            else
            {
                // Only CME error 14 is retried. The post-increment lets counts 0 to 4 pass, so up
                // to five Retry results are returned; on the sixth consecutive error the count
                // reaches 6 and the code falls through to the failure path, which resets it.
                if (cmd.Result == ATCmdResult.CmeError && cmd.ErrorCode == 14)
                {
                    if(divertRetryCount++ < 5)
                    {
                        // Each retry marks the queried types NetworkBusy and notifies, so the busy
                        // state is visible between attempts. Unconditional marks voice, fax and
                        // data together.
                        switch (getCallForwardType)
                        {
                            case GetCallForwardType.None:

                            case GetCallForwardType.Unconditional:

                                myData.CallForwardResultVoiceAlways = DivertCallResults.NetworkBusy;
                                myData.CallForwardResultFaxAlways = DivertCallResults.NetworkBusy;
                                myData.CallForwardResultDataAlways = DivertCallResults.NetworkBusy;
                                break;

                            case GetCallForwardType.MobileBusy:
                                myData.CallForwardResultVoiceMobileBusy = DivertCallResults.NetworkBusy;
                                break;

                            case GetCallForwardType.NoReply:
                                myData.CallForwardResultVoiceNoReply = DivertCallResults.NetworkBusy;
                                break;

                            case GetCallForwardType.NotReachable:
                                myData.CallForwardResultVoiceNotReachable = DivertCallResults.NetworkBusy;
                                break;
                        }

                        myData.notifyDivertCall();

                        return AgentAction.Retry;
                    }
                }

                // Reset counter in case of total failure
                //
                divertRetryCount = 0;

                // Any other error, or running out of retries, records RetrieveFailure for the same
                // set of types. The method then notifies and returns Next rather than Retry.
                switch (getCallForwardType)
                {
                    case GetCallForwardType.None:

                    case GetCallForwardType.Unconditional:

                        myData.CallForwardResultVoiceAlways = DivertCallResults.RetrieveFailure;
                        myData.CallForwardResultFaxAlways = DivertCallResults.RetrieveFailure;
                        myData.CallForwardResultDataAlways = DivertCallResults.RetrieveFailure;
                        break;

                    case GetCallForwardType.MobileBusy:
                        myData.CallForwardResultVoiceMobileBusy = DivertCallResults.RetrieveFailure;
                        break;

                    case GetCallForwardType.NoReply:
                        myData.CallForwardResultVoiceNoReply = DivertCallResults.RetrieveFailure;
                        break;

                    case GetCallForwardType.NotReachable:
                        myData.CallForwardResultVoiceNotReachable = DivertCallResults.RetrieveFailure;
                        break;
                }

                Log.Warning(InfoString() + " CSCA failed");
                myData.notifyDivertCall();
                return AgentAction.Next;
            }
        }

        /// <summary>
        /// Get Operators
        /// </summary>
        public void OperatorList(bool reEnableReq, int ratPref, RadioData rData)
        {
            ClearCmds();
            // Stored for the CFUN parsers. It must be non-null when reEnableReq is true, because
            // SetCfunParser and GetCfunParser dereference it.
            myRadioData = rData;

            // When requested, the radio is set to CFUN 4 and read back, then set to ratPref and
            // read back, before the operator scan. ratPref is sent as a plain integer, so 1 gives
            // AT+CFUN=1.
            if (reEnableReq)
            {
                AddCmd(new CmdAt(this, "AT+CFUN=4", string.Empty, 5000, SetCfunParser));
                AddCmd(new CmdAt(this, "AT+CFUN?", "+CFUN", 5000, GetCfunParser));
                AddCmd(new CmdAt(this, "AT+CFUN=" + ratPref.ToString(), string.Empty, 5000, SetCfunParser));
                AddCmd(new CmdAt(this, "AT+CFUN?", "+CFUN", 5000, GetCfunParser));
            }

            // The operator scan has the longest timeout in this class.
            CmdAt CF = new CmdAt(this, "AT+COPS=?", "+COPS", 180000, OperatorListParser);

            Period = 0;
            AddCmd(CF);
            Register();
        }

        /// <summary>
        /// OperatorListParser
        /// </summary>
        private AgentAction OperatorListParser(CmdAt cmd)
        {
            myData.LatestATCmdResult = cmd.Result;
            myData.ErrorCode = cmd.ErrorCode;

            //Add all response lines
            myData.OperatorList.Clear();
            if (cmd.Result == ATCmdResult.Ok)
            {
                // Only the first response line is passed to parseOperator, and its entries are
                // inserted at the front of the list.
                ArrayList tmpoperatorlist = Utilities.parseOperator(cmd.ResponseLine(0));
                myData.OperatorList.InsertRange(0, tmpoperatorlist);
            }

            // setOperatorFinished is set and listeners are notified on every outcome, and Next is
            // always returned.
            myData.setOperatorFinished = true;
            myData.notifyOperators();
            return AgentAction.Next;
        }

        /// <summary>
        /// SetCurrentOperator
        /// </summary>
        public void SetCurrentOperator(string OperatorNumber, bool reEnableReq, int ratPref, RadioData rData)
        {
            ClearCmds();
            myRadioData = rData;

            // Uses the same optional CFUN 4 then ratPref sequence as OperatorList, with each set
            // followed by a read-back.
            if (reEnableReq)
            {
                AddCmd(new CmdAt(this, "AT+CFUN=4", string.Empty, 5000, SetCfunParser));
                AddCmd(new CmdAt(this, "AT+CFUN?", "+CFUN", 5000, GetCfunParser));
                AddCmd(new CmdAt(this, "AT+CFUN=" + ratPref.ToString(), string.Empty, 5000, SetCfunParser));
                AddCmd(new CmdAt(this, "AT+CFUN?", "+CFUN", 5000, GetCfunParser));
            }

            // OperatorNumber is sent as the entire command line, so the caller supplies the full
            // AT+COPS text. The list scan queued after it refreshes OperatorList and sets
            // setOperatorFinished.
            AddCmd(new CmdAt(this, OperatorNumber, "+COPS", 120000, SetOperatorParser));
            AddCmd(new CmdAt(this, "AT+COPS=?", "+COPS", 120000, OperatorListParser));

            Period = 0;
            Register();
        }

        /// <summary>
        /// SetOperatorParser
        /// </summary>
        private AgentAction SetOperatorParser(CmdAt cmd)
        {
            myData.LatestATCmdResult = cmd.Result;
            myData.ErrorCode = cmd.ErrorCode;
            
      
            // Success needs a result other than a CME error and a first response line that reads
            // ok in any letter case. Anything else clears blnManualOperator, marks the operation
            // finished, notifies, and returns Abort.
            if (cmd.Result == ATCmdResult.CmeError || cmd.ResponseLine(0).Trim().ToLower() != "ok")
            {
                myData.blnManualOperator = false;
                myData.setOperatorFinished = true;
                myData.notifyOperators();
                return AgentAction.Abort;
            }

            // On success setOperatorFinished is left unset here; OperatorListParser, queued next,
            // sets it.
            myData.blnManualOperator = true;
            return AgentAction.Next;
        }


        /// <summary>
        /// SetOperatorFormatParser
        /// </summary>
        private AgentAction SetOperatorFormatParser(CmdAt cmd)
        {
            myData.LatestATCmdResult = cmd.Result;
            myData.ErrorCode = cmd.ErrorCode;

            // Only a CME error returns Abort. Error, CMS error or timeout results still return
            // Next, so a failed format change is not treated as fatal here.
            if (cmd.Result == ATCmdResult.CmeError)
            {
                return AgentAction.Abort;
            }

            return AgentAction.Next;
        }

        /// <summary>
        /// Success needs Ok with exactly one response line. The in-progress flags are then made
        /// final: IsOn takes IsTurningOn, IsRadioShutdown takes IsShuttingDown, and both flags are
        /// cleared. This class never sets IsTurningOn or IsShuttingDown itself, and this parser
        /// does not record its result in ServiceData.
        /// </summary>
        private AgentAction SetCfunParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 1)
            {
                Log.Card(InfoString() + " CFUN set");
                myRadioData.IsOn = myRadioData.IsTurningOn;
                myRadioData.IsRadioShutdown = myRadioData.IsShuttingDown;
                myRadioData.IsTurningOn = false;
                myRadioData.IsTurningOff = false;
                myRadioData.Notify(true);
                return AgentAction.Next;
            }
            
            // A timeout while shutting down counts as a completed shutdown and returns Abort. IsOn
            // is not changed on this path.
            if (cmd.Result == ATCmdResult.Timeout && myRadioData.IsShuttingDown)
            {
                myRadioData.IsRadioShutdown = myRadioData.IsShuttingDown;
                myRadioData.IsTurningOn = false;
                myRadioData.IsTurningOff = false;
                myRadioData.Notify(true);
                return AgentAction.Abort;
            }
            // Every other outcome is logged and returned as Retry, and this method sets no retry
            // limit.
            Log.Error(InfoString() + " Failed to set CFUN");
            return AgentAction.Retry;
        }

        private AgentAction GetCfunParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                int read;
                string[] fields = Utilities.ParseLine(cmd.ResponseLine(0));

                // Exactly one field is required. More or fewer fields, or a non-Ok result, mark
                // RadioData invalid and return Retry.
                if (fields.Length == 1)
                {
                    // An unparsable value reads as 0 and counts as off. For example, 1 gives IsOn
                    // true and 4 gives false.
                    int.TryParse(fields[0], out read);

                    // on unless minimum functionality (0) or offline (4)
                    bool newIsOn = (read != 0 && read != 4);

                    // change the state
                    if (!myRadioData.IsValid || newIsOn != myRadioData.IsOn ||
                        (Agent.TheAgency.AccessLevel == AgentAccess.RadioOff && newIsOn != false))
                    {
                        Log.Card("AgentService Notify new CFUN state (" + newIsOn + ")");
                        myRadioData.IsOn = newIsOn;
                        myRadioData.Notify(true);
                    }
                    else
                    {
                        Log.Card("AgentService no CFUN change");
                    }
                    return AgentAction.Next;
                }
            }
            
            // IsValid is set false here, but no shown path in this parser sets it back to true.
            myRadioData.IsValid = false;
            Log.Error("AgentService Failed to get CFUN");
            return AgentAction.Retry;
        }
    }
}
