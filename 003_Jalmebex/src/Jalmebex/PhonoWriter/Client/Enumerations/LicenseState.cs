namespace Jalmebex.PhonoWriter.Client.Enumerations
{
    /// <summary>
    /// Etat de la licence
    /// </summary>
    public enum LicenseState
    {
        Activated,
        Wrong,
        Demo
    }
}
