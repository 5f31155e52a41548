namespace Jalmebex.PhonoWriter.Core.Database.Models
{
    /// <summary>
    /// A word of a language's dictionary.
    /// </summary>
    public class Word
    {
        /// <summary>
        /// Controller the word was loaded or created with, read by GetDefinition.
        /// </summary>
        internal DefinitionsController DefinitionsController;

        public int Id { get; set; }

        /// <summary>
        /// Id of the word's language (LanguagesEnum value)
        /// </summary>
        public int Language { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// "consonants,vowels" made by SplitterHashing
        /// </summary>
        public string FuzzyHash { get; set; }

        /// <summary>
        /// How often the word was used; more frequent words rank first
        /// </summary>
        public int Occurrence { get; set; }

        /// <summary>
        /// Id of the word's picture, 0 when none
        /// </summary>
        public int Image { get; set; }

        /// <summary>
        /// Id of the word's definition, 0 when none
        /// </summary>
        public int Definition { get; set; }

        public bool IsHidden { get; set; }

        /// <summary>
        /// Set when the user created or changed the word
        /// </summary>
        public bool IsUpdated { get; set; }

        public Word()
        {
        }

        public Word(int language, string text, string fuzzyHash)
        {
            Language = language;
            Text = text;
            FuzzyHash = fuzzyHash;
        }

        /// <summary>
        /// Reads the word's definition from the database, null when it has none.
        /// </summary>
        public Definition GetDefinition()
        {
            return Definition > 0 ? DefinitionsController.Research(Definition) : null;
        }
    }
}
