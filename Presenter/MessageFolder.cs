/*
 * Folders a message can be filed in. None is first, so it is the default value.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    [Serializable]
    public enum MessageFolder { None, SimInbox, Received, Sent, Outbox }
}
