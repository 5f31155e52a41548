using System;
using System.IO;
using System.Linq;
using Jalmebex.PhonoWriter.Core.Algorithms;
using Jalmebex.PhonoWriter.Core.Database;
using Jalmebex.PhonoWriter.Core.Database.Models;
using Jalmebex.PhonoWriter.Core.Enumerations;
using Jalmebex.PhonoWriter.Core.Services;
using Xunit;

namespace PhonoWriter.Tests
{
    /// <summary>
    /// The data layer on a temporary copy of the shipped base dictionary.
    /// </summary>
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// Every test works on its own copy, so writes never reach the shipped dictionary beside
        /// the tests.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sqlite3");

        public DatabaseTests()
        {
            File.Copy(Path.Combine(AppContext.BaseDirectory, "dictionary.sqlite3"), _file);
        }

        public void Dispose()
        {
            File.Delete(_file);
        }

        private DatabaseController Open()
        {
            return new DatabaseController(new DatabaseService(_file));
        }

        private Language French(DatabaseController controller)
        {
            return controller.LanguagesController.ResearchAll().Single(l => l.Id == (int)LanguagesEnum.Francais);
        }

        [Fact]
        public void ShippedDictionary_HasHashedWordsInEveryLanguage()
        {
            var languages = Open().LanguagesController.ResearchAll();

            // The shipped languages have ids 1 to 5, in that order.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, languages.Select(l => l.Id));
            Assert.All(languages, l => Assert.NotEmpty(l.Words));
            // Every stored FuzzyHash must equal SplitterHashing.Hash of its text in its language,
            // so a change to Hash means rehashing the shipped dictionary.
            Assert.All(languages, l => Assert.All(l.Words, w => Assert.Equal(SplitterHashing.Hash(w.Text, (LanguagesEnum)l.Id), w.FuzzyHash)));
        }

        [Fact]
        public void WordThroughLanguage_IsCreatedUpdatedAndDeletedWithItsPairs()
        {
            var controller = Open();
            var french = French(controller);
            var word = new Word(french.Id, "chaton", SplitterHashing.Hash("chaton", LanguagesEnum.Francais)) { IsUpdated = true };
            french.Create(word);
            var je = french.Words.Single(w => w.Text == "je");
            controller.PairsController.Create(new Pair(je, word));

            // Open builds a new controller on the file, so this check sees what was stored and not
            // the objects held in memory.
            var stored = French(Open()).Words.Single(w => w.Text == "chaton");
            Assert.Equal(word.Id, stored.Id);
            Assert.True(stored.IsUpdated);

            word.Occurrence = 42;
            french.Update(word);
            Assert.Equal(42, French(Open()).Words.Single(w => w.Id == word.Id).Occurrence);

            french.Delete(word);
            // Delete also takes the word out of the language's loaded list.
            Assert.DoesNotContain(word, french.Words);
            Assert.DoesNotContain(French(Open()).Words, w => w.Text == "chaton");
            // Deleting a word also deletes the pairs that lead to it.
            Assert.DoesNotContain(controller.PairsController.ResearchByFirstWord(je), p => p.NextWord == word.Id);
        }

        [Fact]
        public void Pairs_ComeBackByFirstWordWithTheirOccurrence()
        {
            var controller = Open();
            var words = French(controller).Words;
            var bonjour = words.Single(w => w.Text == "bonjour");
            var chat = words.Single(w => w.Text == "chat");

            // No pair exists before Create. Create starts a pair at 1, so one increment gives the
            // 2 checked below.
            Assert.Null(controller.PairsController.ResearchByWords(bonjour, chat));
            controller.PairsController.Create(new Pair(bonjour, chat));
            var pair = controller.PairsController.ResearchByWords(bonjour, chat);
            pair.Occurrence++;
            controller.PairsController.Update(pair);

            var found = Assert.Single(Open().PairsController.ResearchByFirstWord(bonjour));
            Assert.Equal(chat.Id, found.NextWord);
            Assert.Equal(2, found.Occurrence);
        }

        [Fact]
        public void ResearchByBeginning_KeepsWordsOfThePrefixWithinTheLength()
        {
            var controller = Open();

            // With "bon" and a length of 5, only "bon" (3 letters) and "bonne" (5) are kept. The
            // order is not part of the rule, hence the sort.
            var found = controller.WordsController.ResearchByBeginning(French(controller), "bon", 5);

            Assert.Equal(new[] { "bon", "bonne" }, found.Select(w => w.Text).OrderBy(t => t));
        }

        [Fact]
        public void ImagesCreate_ReturnsTheIdThatResearchFinds()
        {
            var controller = Open();

            // Create returns the new row's id.
            var id = controller.ImagesController.Create(new Image { FileName = "picture.jpg", IsUpdated = true });

            Assert.Equal("picture.jpg", Open().ImagesController.Research(id).FileName);
        }
    }
}
