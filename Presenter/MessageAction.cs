using System;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Action to perform after the message has been read/viewed
    /// </summary>
    [Serializable]
    public enum MessageAction { None, Add, Delete };
}
