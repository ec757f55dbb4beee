/*
 * Holds the command center's current state for observers. The constructor calls Erase, which
 * returns the state to Init and clears IsValid.
 */
namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// States of the command center: looking for the device, sending commands, or waiting after a
    /// busy reply.
    /// </summary>
    internal enum CmdCenterState
    {
        Init,
        Search,
        Active,
        Wait
    }

    internal sealed class StateData : DataAbstractBase
    {
        private CmdCenterState myState;

        /// <summary>
        /// The setter does not call Notify, so a caller that changes State must notify separately.
        /// </summary>
        internal CmdCenterState State
        {
            get { return myState; }
            set { myState = value; }
        }

        /////////////////////////////////////////////////////////////////////
        internal StateData()
        {
            Erase();
        }

        /////////////////////////////////////////////////////////////////////
        internal override void Erase()
        {
            IsValid = false;
            // Init is the starting state after construction or Erase.
            myState = CmdCenterState.Init;
        }

        /////////////////////////////////////////////////////////////////////
        internal override string InfoString()
        {
            return "StateData";
        }
    }
}
