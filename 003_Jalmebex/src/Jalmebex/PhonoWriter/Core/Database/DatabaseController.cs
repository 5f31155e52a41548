using Jalmebex.PhonoWriter.Core.Services;

namespace Jalmebex.PhonoWriter.Core.Database
{
    /// <summary>
    /// Gives the controllers of each table of one database.
    /// </summary>
    public class DatabaseController
    {
        public LanguagesController LanguagesController { get; }

        public WordsController WordsController { get; }

        public PairsController PairsController { get; }

        public ImagesController ImagesController { get; }

        public DefinitionsController DefinitionsController { get; }

        public AlternativesController AlternativesController { get; }

        /// <summary>
        /// Every controller shares the one service and so works on the same file.
        /// </summary>
        public DatabaseController(DatabaseService service)
        {
            // Order matters: each constructor receives the controllers it uses, so Definitions
            // must come before Words, and Words and Alternatives before Languages.
            DefinitionsController = new DefinitionsController(service);
            WordsController = new WordsController(service, DefinitionsController);
            AlternativesController = new AlternativesController(service);
            LanguagesController = new LanguagesController(service, WordsController, AlternativesController);
            PairsController = new PairsController(service);
            ImagesController = new ImagesController(service);
        }
    }
}
