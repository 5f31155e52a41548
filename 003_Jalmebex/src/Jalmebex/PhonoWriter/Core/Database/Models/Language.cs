using System.Collections.Generic;

namespace Jalmebex.PhonoWriter.Core.Database.Models
{
    /// <summary>
    /// A language with its dictionary. Creating, updating and deleting through it persists the
    /// change and keeps Words and Alternatives in step.
    /// </summary>
    public class Language
    {
        internal WordsController WordsController;
        internal AlternativesController AlternativesController;

        /// <summary>
        /// LanguagesEnum value of the language
        /// </summary>
        public int Id { get; set; }

        public string Name { get; set; }

        public List<Word> Words { get; set; } = new List<Word>();

        public List<Alternative> Alternatives { get; set; } = new List<Alternative>();

        public void Create(Word word)
        {
            WordsController.Create(word);
            Words.Add(word);
        }

        public void Update(Word word)
        {
            WordsController.Update(word);
        }

        /// <summary>
        /// Deletes the word with its alternatives and pairs.
        /// </summary>
        public void Delete(Word word)
        {
            WordsController.Delete(word);
            Words.Remove(word);
            Alternatives.RemoveAll(a => a.Word == word.Id);
        }

        public void Create(Alternative alternative)
        {
            AlternativesController.Create(alternative);
            Alternatives.Add(alternative);
        }

        public void Update(Alternative alternative)
        {
            AlternativesController.Update(alternative);
        }

        public void Delete(Alternative alternative)
        {
            AlternativesController.Delete(alternative);
            Alternatives.Remove(alternative);
        }

        /// <summary>
        /// Name shown in the language lists
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
