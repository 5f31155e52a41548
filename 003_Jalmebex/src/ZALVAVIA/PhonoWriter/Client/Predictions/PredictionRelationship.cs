using SQLite.Model;
using SQLite.Persistance.Factories;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVAVIA.PhonoWriter.Client.Predictions
{
    /// <summary>
    /// Suggests words that follow the input word, based on stored word pairings.
    /// </summary>
    internal class PredictionRelationship : Prediction
    {
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public PredictionRelationship()
        {
            _name = "Relationship";
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns a list of all possible predictions given a certain input using relationship prediction algorithms.
        /// </summary>
        /// <param name="input">A string representing the user's input.</param>
        /// <returns>Returns a list of predictions.</returns>
        public override List<PredictionValue> Work(string input, ParallelOptions parallelOptions)
        {
            List<PredictionValue> predictions = new List<PredictionValue>();
            if (parallelOptions.CancellationToken.IsCancellationRequested) return predictions;
            // Matches the input against dictionary words ignoring case and takes the first match.
            // Input that matches no word gives an empty list.
            Word prev = _app.DictionariesManager.CurrentDictionary.Words.Find(m => m.Text.ToLower() == input.ToLower());
            if (prev == null) return predictions;
            List<Relationship> relations = AbstractDAOFactory.GetDAOFactory().GetRelationshipDAO().
                ResearchByFirstWord(prev);
            // Pairings are ranked by the pairing's own Balancing.
            relations = relations.OrderByDescending(o => o.Balancing).Take(10).ToList(); // will only return 10 relationships.
            foreach (Relationship relation in relations)
            {
                Word next = relation.GetSecondWord();
                // Value is the next word's Balancing, not the pairing's, so Value need not follow
                // the order of the list.
                PredictionValue prediction = new PredictionValue() { Prediction = next.Text, Value = next.Balancing,
                    Type = PredictionTypes.RELATIONSHIP};
                predictions.Add(prediction);
            }
            return predictions;
        }
        #endregion
    }
}
