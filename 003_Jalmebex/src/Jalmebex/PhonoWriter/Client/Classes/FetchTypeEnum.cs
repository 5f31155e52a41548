namespace Jalmebex.PhonoWriter.Client.Classes {
    /// <summary>
    /// Represent the edit mode used by the program :
    /// Typing : Used when typing manually
    /// Click : Sued when selecting a text component as a whole by clicking in it
    /// Selection : Used when selecting part of a text component (a word or a group of worlds)
    /// </summary>
    public enum FetchTypeEnum {
        /// <summary>
        /// Members take the implicit values 0 to 3 in declaration order, so reordering changes
        /// them.
        /// </summary>
        Typing,
        Click,
        Selection,
        Separator
    }
}
