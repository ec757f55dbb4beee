/*
 * Enumerations for button states, icon sizes and button indices; each starts explicitly at zero,
 * so later members count up by one.
 */
namespace Gardetix.TeldaLor.Pcsw.View
{
     public enum ButtonTriState
     {
          Off = 0,
          Up,
          Down
     }

     public enum ButtonBiState
     {
          Up = 0,
          Down
     }

     public enum IconSize
     {
          Large = 0,
          Small
     }

     public enum ButtonIndex
     {
          Disabled = 0,
          Disconnected,
          DisconnectedClick,
          Connected,
          ConnectedClick
     }
}
