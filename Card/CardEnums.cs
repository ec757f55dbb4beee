namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Members take implicit sequential values, so the number in each name is not the member's
    /// value. SM8 is 1 and SM24 is 2, so a raw network cause code cannot be cast to this type
    /// directly.
    /// </summary>
    public enum SMCauses
    {
        /// <summary>
        /// Unknown is 0, so it is also the default for an unassigned field of this type.
        /// </summary>
        Unknown,

        /// <summary>
        /// Operator Determined Barring.This cause indicates that the requested service was rejected by the GGSN as a result of an operator determined barring.
        /// </summary>
        SM8_Operator_Determined_Barring,

        SM24_MBMS_bearer_capabilities_insufficient_for_the_service,

        SM25_LLC_or_SNDCP_failure,

        /// <summary>
        /// The requested service could not be provided.
        /// </summary>
        SM26_Insufficient_resources,

        /// <summary>
        /// This cause indicates that the Access Point Name can not be identified.
        /// </summary>
        SM27_Missing_or_unknown_APN,

        /// <summary>
        /// This cause indicates that the GGSN behaviour does not allow the requested PDP address or PDP type. 
        /// </summary>
        SM28_Unknown_PDP_address_or_PDP_type,

        /// <summary>
        /// The external packet data network (gateway) has rejected the activation request. 
        /// </summary>
        SM29_User_authentication_failed,

        /// <summary>
        /// The GGSN is generating a general reject.
        /// </summary>
        SM30_Activation_rejected_by_GGSN,

        /// <summary>
        /// This cause is used to indicate that the network has rejected a PDP Context activation request for a reason that is unspecified.
        /// </summary>
        SM31_Activation_rejected,

        /// <summary>The service option is not supported.</summary>
        SM32_Service_option_not_supported,

        SM33_Requested_service_option_not_subscribed,

        SM34_Service_option_temporarily_out_of_order,

        SM35_NSAPI_already_used,

        /// <summary>
        /// This cause indicates that the upper layer has deactivated the PDP context.
        /// </summary>
        SM36_Regular_deactivation,

        SM37_QoS_not_accepted,

        /// <summary>
        /// This cause indicates that the PDP context is being deactivated because of a network failure.
        /// </summary>
        SM38_Network_failure,

        /// <summary>
        /// This cause indicates the need to reactivate the PDP context because of a loss of route.
        /// </summary>
        SM39_Reactivation_required,

        SM40_Feature_not_supported,

        SM41_Semantic_error_in_the_TFT_operation,

        SM42_Syntactical_error_in_the_TFT_operation,

        SM43_Unknown_PDP_context,

        SM44_Semantic_errors_in_packet_filter,

        SM45_Syntactical_errors_in_packet_filter,

        SM46_PDP_context_without_TFT_already_activated,

        SM47_Multicast_group_membership_time_out,

        SM48_Activation_rejected_BCM_violation,

        /// <summary>
        /// The GGSN uses this cause to indicate that the GGSN could not authenticate the PDP context activation protocol configuration options.
        /// </summary>
        SM49_PDPAuthenticationFailure,

        /// <summary>
        /// Numbering jumps from 49 to 81 in the names, but the underlying values stay consecutive.
        /// Inserting or reordering members shifts every value after that point.
        /// </summary>
        SM81_Invalid_transaction_identifier_value,

        SM95_Semantically_incorrect_message,

        SM96_Invalid_mandatory_information,

        SM97_Message_type_non_existent_or_not_implemented,

        SM98_Message_type_not_compatible_with_the_protocol_state,

        SM99_Information_element_non_existent_or_not_implemented,

        SM100_Conditional_IE_error,

        SM101_Message_not_compatible_with_the_protocol_state,

        /// <summary>
        /// A protocol error message has been received by the network.
        /// </summary>
        SM111_Protocol_error_unspecified,

        SM112_APN_restriction_value_incompatible_with_active_PDP_context,
    }

    /// <summary>
    /// None is 0 and is the default value. Unknown is a separate member for services outside the
    /// listed network kinds.
    /// </summary>
    public enum ServiceType
    {
        /// <summary>
        /// Not used.
        /// </summary>
        None,

        /// <summary>
        /// E.g. imode.
        /// </summary>
        Unknown,

        Hsdpa,
        Umts,
        Gprs,
        Edge,
        /// <summary>
        /// ThreeG sits alongside Umts and Hsdpa as its own member, so code that checks for one of
        /// them does not match the others.
        /// </summary>
        ThreeG,
    }

    /// <summary>
    /// None is 0 and is the default, so an uninitialised field never selects a forwarding option.
    /// </summary>
    public enum SetCallForwardType
    {
        None,
        VoiceAlways,
        VoiceMobileBusy,
        VoiceNoReply,
        VoiceNotReachable,
        FaxAlways,
        DataAsyncAlways,
        DataSyncAlways,
    }

    /// <summary>
    /// Each value equals its bar count, from ZeroBars = 0 to FiveBars = 5. Casting a count in the
    /// range 0 to 5 gives the matching member. Larger counts give values with no name.
    /// </summary>
    public enum SignalStrength
    {
        /// <summary>
        /// As value 0, ZeroBars is also the default for an unassigned field.
        /// </summary>
        ZeroBars,
        OneBar,
        TwoBars,
        ThreeBars,
        FourBars,
        FiveBars,
    }
}
