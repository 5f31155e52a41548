using Jalmebex.PhonoWriter.Core.Services.Log;
using Jalmebex.PhonoWriter.Client.Predictions;
using Jalmebex.PhonoWriter.Core.Database.Models;
using System.Collections.Generic;

namespace Jalmebex.PhonoWriter.Client.Services
{
    public class PredictionsService
    {
        private App _app;
        private Configuration _config;
        private Log _log;

        private PredictionsRequest _request;

        /// <summary>
        /// Initializes a new instance of the <see cref="PredictionsService"/> class.
        /// </summary>
        public PredictionsService()
        {
            _app = (App)App.Current;
            _log = new Log(_app.LogService, GetType().Name);
            _config = _app.Configuration;
        }

        /// <summary>
        /// Process a request
        /// </summary>
        public List<PredictionValue> Request(List<Prediction> predictions, string input)
        {
            // Only one request runs at a time: the previous one is cancelled before it is
            // replaced, so its results are abandoned.
            if (_request != null)
            {
                _request.Cancel();
            }

            _log.Debug("Request [input : '{0}']", input);
            // Input must not be null; surrounding whitespace is trimmed before the request is
            // built.
            _request = new PredictionsRequest(predictions, input.Trim());

            return _request.Run();
        }

        /// <summary>
        /// Updates a pair
        /// </summary>
        public void UpdatePair(Language language, string first, string second)
        {
            // A word is never related to itself.
            if (first.Trim() == second.Trim())
            {
                return;
            }

            var firstWord = language.Words.Find(m => m.Text == first.Trim());
            var secondWord = language.Words.Find(m => m.Text == second.Trim());
            // Links are only recorded between words already in the dictionary; unknown words are
            // ignored without error.
            if (firstWord == null || secondWord == null)
            {
                return;
            }

            Pair pair = _app.DatabaseController.PairsController.ResearchByWords(firstWord, secondWord);
            if (pair != null)
            {
                // An existing link gains one occurrence, e.g. Occurrence 3 becomes 4.
                pair.Occurrence++;
                pair.IsUpdated = true;
                _app.DatabaseController.PairsController.Update(pair);
                _log.Debug("UpdatePair -> updated '{0}' <-> '{1}' pair (Occurrence : {2})", first, second, pair.Occurrence);
            }
            else
            {
                pair = new Pair(firstWord, secondWord);
                pair.IsUpdated = true;
                _app.DatabaseController.PairsController.Create(pair);
                _log.Debug("UpdatePair -> created '{0}' <-> '{1}' pair", first, second);
            }
        }
    }
}
