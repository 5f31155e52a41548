namespace Jalmebex.PhonoWriter.Core.Enumerations {
    /// <summary>
    /// List of supported languages.
    /// </summary>
    public enum LanguagesEnum {
        /// <summary>
        /// This locale may be used to display the viewer in French
        /// </summary>
        Francais = 0x001,

        /// <summary>
        /// This locale may be used to display in U.S. English Language
        /// </summary>
        English = 0x002,

        /// <summary>
        /// This locale may be used to display in German Language.
        /// </summary>
        Deutsch = 0x003,

        /// <summary>
        /// This locale may be used to display in Italian Language.
        /// </summary>
        Italiano = 0x004,

        /// <summary>
        /// This locale may be used to display in Standard Spanish Language.
        /// </summary>
        Spanish = 0x005
    }
}
