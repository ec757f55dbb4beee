/*
 * Enumerations of radio and connection statuses. TrayStatusImage repeats StatusImage's names after
 * Communicating and Initializing, so each shared name has a value two higher there.
 */
namespace Gardetix.TeldaLor.Pcsw.View
{
     public enum StatusImage
     {
          RadioDisabled = 0,
          Searching,
          TurningRadioOn,
          TurningRadioOff,
          SimLocked,
          NoService,
          NoSim,
          NoCard,
          RegistrationDenied,
          NoConnectionProfile
     }

     public enum TrayStatusImage
     {
          Communicating = 0,
          Initializing,
          RadioDisabled,
          Searching,
          TurningRadioOn,
          TurningRadioOff,
          SimLocked,
          NoService,
          NoSim,
          NoCard,
          RegistrationDenied,
          NoConnectionProfile
     }
}
