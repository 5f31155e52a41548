using System;

namespace Jalmebex.PhonoWriter.Client.Enumerations
{
    /// <summary>
    /// Résultats du test de la licence
    /// </summary>
    [Flags]
    public enum LicenseResults
    {
        OK = 0,
        WrongFirstName = 1 << 0,
        WrongLastName = 1 << 1,
        WrongLicenseCode = 1 << 2,
        WrongSetupCode = 1 << 3,
        WrongKey = 1 << 4,
        CannotOpen = 1 << 5,
        CannotWrite = 1 << 6,
        FileCorrupted = 1 << 7,
        NetworkError = 1 << 8,
        Error101 = 1 << 9,
        Error102 = 1 << 10,
        Error103 = 1 << 11,
        Error104 = 1 << 12,
        Error105 = 1 << 13
    }
}
