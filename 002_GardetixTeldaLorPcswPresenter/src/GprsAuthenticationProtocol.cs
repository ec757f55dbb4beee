using System;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Authentication protocols a connection profile allows, as bits of
    /// ConnectionProfile.AuthenticationProtocols; together they give the default 7 that
    /// CsvReader also uses.
    /// </summary>
    [Flags]
    public enum GprsAuthenticationProtocol
    {
        Spap = 1,
        Pap = 2,
        Chap = 4
    }
}
