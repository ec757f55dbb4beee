/*
 * Reads the modem's last connection failure with an AT+CEER query and turns it into a session
 * management cause stored on the shared ConnectionDiagnosticData object. GetLatestError queues the
 * single command and registers the agent. ErrorParser then runs as the response handler: it
 * matches the first response word against the known SM cause tags, writes SMCause and CMEError,
 * and calls Notify on the data object. Notify(true) is sent only when a listed cause is
 * recognised; every other outcome stores SMCauses.Unknown and notifies false. Each handler path
 * clears the command queue and returns AgentAction.Next rather than Retry.
 */
using System;
using Gardetix.TeldaLor.Pcsw.Card;
  
namespace Gardetix.TeldaLor.Pcsw.Card
{
    class AgentConnectionDiagnostic : Agent
    {
        /// <summary>
        /// Result object supplied by the caller. ErrorParser writes SMCause and CMEError into it
        /// and raises its Notify, so listeners see the outcome through this object and not through
        /// a return value.
        /// </summary>
        ConnectionDiagnosticData myData;

        /// <summary>
        /// The access mask covers Idle, Disconnecting, Connecting and Connected, so the query can
        /// be issued while a connection attempt is in progress or being torn down.
        /// </summary>
        public AgentConnectionDiagnostic(ConnectionDiagnosticData data)
        {
            myData = data;

            Period = 0;
            Priority = AgentPriority.Rush;
            Access = AgentAccess.Idle | AgentAccess.Disconnecting | AgentAccess.Connecting | AgentAccess.Connected; // will be executed in all access modes
        }

        /// <summary>
        /// Get last CME error
        /// </summary>
        internal void GetLatestError()
        {
            // Clearing first drops any command left from an earlier request, so the queue holds
            // exactly the one CEER command when Register is called; calling GetLatestError again
            // queues a fresh query instead of stacking a second one.
            ClearCmds();
            Log.Card(InfoString() + " Get latest error with CEER call");
            // ErrorParser is the handler for this command and reads only ResponseLine(0) of its
            // result.
            AddCmd(new CmdAt(this, "AT+CEER", "+CEER", 5000, new CmdAtHandler(ErrorParser)));
            Register();
        }

        /// <summary>
        /// A response handler for the Latest CmeError indicators read -command
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        AgentAction ErrorParser(CmdAt cmd)
        {
            // A non-Ok result skips parsing and falls to the shared fallback at the end of the
            // method, which stores Unknown and notifies false.
            if (cmd.Result == ATCmdResult.Ok)
            {
                // The first response line is split by Utilities.ParseLine. Only a result of
                // exactly one word is matched; any other count, including zero, is logged and
                // handled by the same fallback as a failed command.
                string[] words = Utilities.ParseLine(cmd.ResponseLine(0));
                if (words.Length == 1)
                {
                    Log.Card(InfoString() + " Connection error: " + words[0]);

                    // SM8: OPERATOR DETERMINED BARRING
                    if (words[0].Contains("SM8") && !words[0].Contains("SM81"))
                    {
                        // Every recognised cause pairs its SMCause with the same
                        // CmeeErrorCodes.Cmee100 value, so only SMCause tells listeners which
                        // cause occurred.
                        myData.SMCause = SMCauses.SM8_Operator_Determined_Barring;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM24: MBMS_BEARER_CAPABILITIES_INSUFFICIENT_FOR_THE_SERVICE
                    else if (words[0].Contains("SM24"))
                    {
                        myData.SMCause = SMCauses.SM24_MBMS_bearer_capabilities_insufficient_for_the_service;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM25: LLC_OR_SNDCP_FAILURE
                    else if (words[0].Contains("SM25"))
                    {
                        myData.SMCause = SMCauses.SM25_LLC_or_SNDCP_failure;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM26: INSUFFICIENT_RESOURCES
                    else if (words[0].Contains("SM26"))
                    {
                        myData.SMCause = SMCauses.SM26_Insufficient_resources;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM27: MISSING_OR_UNKNOWN_APN
                    else if (words[0].Contains("SM27"))
                    {
                        myData.SMCause = SMCauses.SM27_Missing_or_unknown_APN;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM28: UNKNOWN_PDP_ADDRESS_OR_PDP_TYPE
                    else if (words[0].Contains("SM28"))
                    {
                        myData.SMCause = SMCauses.SM28_Unknown_PDP_address_or_PDP_type;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM29: USER_AUTHENTICATION_FAILED
                    else if (words[0].Contains("SM29"))
                    {
                        myData.SMCause = SMCauses.SM29_User_authentication_failed;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM30: ACTIVATION_REJECTED_BY_GGSN
                    else if (words[0].Contains("SM30"))
                    {
                        myData.SMCause = SMCauses.SM30_Activation_rejected_by_GGSN;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM31: ACTIVATION_REJECTED
                    else if (words[0].Contains("SM31"))
                    {
                        myData.SMCause = SMCauses.SM31_Activation_rejected;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM32: SERVICE_OPTION_NOT_SUPPORTED
                    else if (words[0].Contains("SM32"))
                    {
                        myData.SMCause = SMCauses.SM32_Service_option_not_supported;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM33: REQUESTED_SERVICE_OPTION_NOT_SUBSCRIBED
                    else if (words[0].Contains("SM33"))
                    {
                        myData.SMCause = SMCauses.SM33_Requested_service_option_not_subscribed;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM34: SERVICE_OPTION_TEMPORARILY_OUT_OF_ORDER
                    else if (words[0].Contains("SM34"))
                    {
                        myData.SMCause = SMCauses.SM34_Service_option_temporarily_out_of_order;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM35: NSAPI_ALREADY_USED
                    else if (words[0].Contains("SM35"))
                    {
                        myData.SMCause = SMCauses.SM35_NSAPI_already_used;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM36: not reported as a known cause
                    else if (words[0].Contains("SM36"))
                    {
                        // SM36 is recognised by its tag but treated like an unrecognised word: it
                        // stores Unknown, notifies false, clears the queue and returns here, so it
                        // skips the Notify(true) that follows the chain.
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                        myData.SMCause = SMCauses.Unknown;
                        myData.Notify(false);
                        ClearCmds();
                        return AgentAction.Next;
                    }
                    // SM37: QOS_NOT_ACCEPTED
                    else if (words[0].Contains("SM37"))
                    {
                        myData.SMCause = SMCauses.SM37_QoS_not_accepted;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM38: NETWORK_FAILURE
                    else if (words[0].Contains("SM38"))
                    {
                        myData.SMCause = SMCauses.SM38_Network_failure;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM39: REACTIVATION_REQUIRED
                    else if (words[0].Contains("SM39"))
                    {
                        myData.SMCause = SMCauses.SM39_Reactivation_required;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM40: FEATURE_NOT_SUPPORTED
                    else if (words[0].Contains("SM40"))
                    {
                        myData.SMCause = SMCauses.SM40_Feature_not_supported;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM41: SEMANTIC_ERROR_IN_THE_TFT_OPERATION
                    else if (words[0].Contains("SM41"))
                    {
                        myData.SMCause = SMCauses.SM41_Semantic_error_in_the_TFT_operation;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM42: SYNTACTICAL_ERROR_IN_THE_TFT_OPERATION
                    else if (words[0].Contains("SM42"))
                    {
                        myData.SMCause = SMCauses.SM42_Syntactical_error_in_the_TFT_operation;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM43: UNKNOWN_PDP_CONTEXT
                    else if (words[0].Contains("SM43"))
                    {
                        myData.SMCause = SMCauses.SM43_Unknown_PDP_context;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM44: SEMANTIC_ERRORS_IN_PACKET_FILTER
                    else if (words[0].Contains("SM44"))
                    {
                        myData.SMCause = SMCauses.SM44_Semantic_errors_in_packet_filter;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM45: SYNTACTICAL_ERRORS_IN_PACKET_FILTER
                    else if (words[0].Contains("SM45"))
                    {
                        myData.SMCause = SMCauses.SM45_Syntactical_errors_in_packet_filter;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM46: PDP_CONTEXT_WITHOUT_TFT_ALREADY_ACTIVATED
                    else if (words[0].Contains("SM46"))
                    {
                        myData.SMCause = SMCauses.SM46_PDP_context_without_TFT_already_activated;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM47: MULTICAST_GROUP_MEMBERSHIP_TIME_OUT
                    else if (words[0].Contains("SM47"))
                    {
                        myData.SMCause = SMCauses.SM47_Multicast_group_membership_time_out;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM48: ACTIVATION_REJECTED_BCM_VIOLATION
                    else if (words[0].Contains("SM48"))
                    {
                        myData.SMCause = SMCauses.SM48_Activation_rejected_BCM_violation;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM49: PDPAUTHENTICATIONFAILURE
                    else if (words[0].Contains("SM49"))
                    {
                        myData.SMCause = SMCauses.SM49_PDPAuthenticationFailure;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM81: INVALID_TRANSACTION_IDENTIFIER_VALUE
                    else if (words[0].Contains("SM81"))
                    {
                        myData.SMCause = SMCauses.SM81_Invalid_transaction_identifier_value;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM95: SEMANTICALLY_INCORRECT_MESSAGE
                    else if (words[0].Contains("SM95"))
                    {
                        myData.SMCause = SMCauses.SM95_Semantically_incorrect_message;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM96: INVALID_MANDATORY_INFORMATION
                    else if (words[0].Contains("SM96"))
                    {
                        myData.SMCause = SMCauses.SM96_Invalid_mandatory_information;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM97: MESSAGE_TYPE_NON-EXISTENT_OR_NOT_IMPLEMENTED
                    else if (words[0].Contains("SM97"))
                    {
                        myData.SMCause = SMCauses.SM97_Message_type_non_existent_or_not_implemented;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM98: MESSAGE_TYPE_NOT_COMPATIBLE_WITH_THE_PROTOCOL_STATE
                    else if (words[0].Contains("SM98"))
                    {
                        myData.SMCause = SMCauses.SM98_Message_type_not_compatible_with_the_protocol_state;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM99: INFORMATION_ELEMENT_NON-EXISTENT_OR_NOT_IMPLEMENTED
                    else if (words[0].Contains("SM99"))
                    {
                        myData.SMCause = SMCauses.SM99_Information_element_non_existent_or_not_implemented;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM100: CONDITIONAL_IE_ERROR
                    else if (words[0].Contains("SM100"))
                    {
                        myData.SMCause = SMCauses.SM100_Conditional_IE_error;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM101: MESSAGE_NOT_COMPATIBLE_WITH_THE_PROTOCOL_STATE
                    else if (words[0].Contains("SM101"))
                    {
                        myData.SMCause = SMCauses.SM101_Message_not_compatible_with_the_protocol_state;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM111: PROTOCOL_ERROR_UNSPECIFIED
                    else if (words[0].Contains("SM111"))
                    {
                        myData.SMCause = SMCauses.SM111_Protocol_error_unspecified;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // SM112: APN_RESTRICTION_VALUE_INCOMPATIBLE_WITH_ACTIVE_PDP_CONTEXT
                    else if (words[0].Contains("SM112"))
                    {
                        myData.SMCause = SMCauses.SM112_APN_restriction_value_incompatible_with_active_PDP_context;
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                    }
                    // PROTOCOL STACK BUSY or UNKNOWN
                    else
                    {
                        // A word that contains none of the listed tags lands here, with the same
                        // result as the SM36 branch: Unknown is stored and listeners are notified
                        // false.
                        myData.CMEError = CmeeErrorCodes.Cmee100;
                        myData.SMCause = SMCauses.Unknown;
                        myData.Notify(false);
                        ClearCmds();
                        return AgentAction.Next;
                    }

                    // Reached only from branches that set a specific cause, because the SM36 and
                    // unmatched branches return earlier. This is the only place in the handler
                    // that reports success.
                    myData.Notify(true);
                    ClearCmds();
                    return AgentAction.Next;
                }
                else
                {
                    // Zero words, or more than one, from ParseLine count as an unreadable reply.
                    Log.Card(InfoString() + " Could not get last connection error");
                }
            }
            else
            {
                // Any command result other than Ok ends up here.
                Log.Card(InfoString() + " Could not get last connection error");
            }
            // Fallback for both failure branches above, using the same Cmee100 and Unknown values
            // as an unmatched cause. On every path the fields are written before Notify is called,
            // so listeners always see the updated values when notified.
            myData.CMEError = CmeeErrorCodes.Cmee100;
            myData.SMCause = SMCauses.Unknown;
            ClearCmds();
            myData.Notify(false);
            return AgentAction.Next;
        }
    }
}
