using Jalmebex.PhonoWriter.Client.Services.Log;
using Jalmebex.PhonoWriter.Client.Predictions;
using SQLite.Model;
using System.Collections.Generic;
using SQLite.Persistance.Factories;
using SQLite.Persistance.Interfaces;

namespace Jalmebex.PhonoWriter.Client.Services
{
    public class PredictionsService
    {
        private App _app;
        private Configuration _config;
        private Log.Log _log;

        private PredictionsRequest _request;

        /// <summary>
        /// Initializes a new instance of the <see cref="PredictionsService"/> class.
        /// </summary>
        public PredictionsService()
        {
            _app = (App)App.Current;
            _log = new Log.Log(_app.LogService, GetType().Name);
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
        /// Updates a relationship
        /// </summary>
        public void UpdateRelationship(SQLite.Model.Dictionary dictionary, string first, string second, int balancing = 1)
        {
            // A word is never related to itself.
            if (first == second)
            {
                return;
            }

            var firstWord = dictionary.Words.Find(m => m.Text == first.Trim());
            var secondWord = dictionary.Words.Find(m => m.Text == second.Trim());
            // Links are only recorded between words already in the dictionary; unknown words are
            // ignored without error.
            if (firstWord == null || secondWord == null)
            {
                return;
            }

            Relationship relation = AbstractDAOFactory.GetDAOFactory().GetRelationshipDAO().ResearchByWords(firstWord, secondWord);
            if (relation != null)
            {
                // An existing link gains the given weight, e.g. Balancing 3 with the default of 1
                // becomes 4.
                relation.Balancing += balancing;
                AbstractDAOFactory.GetDAOFactory().GetRelationshipDAO().Update(relation);
                _log.Debug("UpdateRelationship -> updated '{0}' <-> '{1}' relationship (Balancing : {2})", first, second, relation.Balancing);
            }
            else
            {
                relation = new Relationship(firstWord, secondWord);
                relation.Flag = "C";
                AbstractDAOFactory.GetDAOFactory().GetRelationshipDAO().Create(relation);
                _log.Debug("UpdateRelationship -> created '{0}' <-> '{1}' relationship", first, second);
            }
        }
    }
}
