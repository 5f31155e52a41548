/*
 * Builds phonetic word suggestions for the user's input. The current engine proposes candidates,
 * then candidates are dropped for their shape (length, punctuation, leading hyphen, letter case)
 * or because one of their word tokens is missing from the current dictionary. The survivors are
 * ranked by score, trimmed to a configured count and wrapped as PHONETIC prediction values.
 * Cancellation is checked along the way, and on cancellation an empty list is returned.
 */
using ZALVAVIA.PhonoWriter.Client.Utils;
using ZALVAVIA.PhonoWriter.CommonLibrary;
using SQLite.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace ZALVAVIA.PhonoWriter.Client.Predictions
{
    internal class PredictionPhonetic : Prediction
    {
        #region Variables

        /// <summary>
        /// Read once in the constructor, so later configuration changes only take effect in a new
        /// instance; it caps the count in the final Take.
        /// </summary>
        private int _numberOfPredictions;
        private Regex _regex;
        private List<Word> _words;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public PredictionPhonetic()
        {
            _name = "Phonetic";
            _numberOfPredictions = _app.Configuration.PhoneticPredictionNumber;
            // Splits a candidate into runs of word characters, so "ice-cream" yields "ice" and
            // "cream", and each run is checked separately.
            _regex = new Regex("(\\w+)", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
            _words = _app.DictionariesManager.CurrentDictionary.Words;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a list of all possible predictions given a certain input using the phonetic prediction algorithms.
        /// </summary>
        /// <param name="input">A string representing the user's input.</param>
        /// <returns>Returns a list of predictions.</returns>
        public override List<PredictionValue> Work(string input, ParallelOptions parallelOptions)
        {
            List<PredictionValue> predictions = new List<PredictionValue>();
            if (!_app.Configuration.PhoneticPredictionActivated) return predictions;
            if (parallelOptions.CancellationToken.IsCancellationRequested) return predictions;
            // Both bounds are inclusive: with a minimum of 3 and a maximum of 10, "ab" returns an
            // empty list and "abc" goes on.
            if (input.Length < _app.Configuration.PhoneticMinCharNumber || input.Length > _app.Configuration.PhoneticMaxCharNumber) return predictions;
            Dictionary dictionary = _app.DictionariesManager.CurrentDictionary;
            List<CommonLibrary.Result> phoneticPredictions = _app.EnginesManager.CurrentEngine.PhoneticPrediction(
                input, LanguageUtils.ConvertLanguageToString(_app.Configuration.Dictionary, false)).Distinct().ToList();

            for (int i = 0; i < phoneticPredictions.Count; i++)
            {
                if (parallelOptions.CancellationToken.IsCancellationRequested) return predictions;
                string word = phoneticPredictions[i].text;
                // Lowercase input rejects capitalized candidates, so "paris" drops "Paris", except
                // when the dictionary's Number is 3.
                if (word.Length < 2 || word.Contains(".") || word.Contains("’") || word.Substring(0, 1) == "-" || 
                    (dictionary.Number != 3 && char.IsLower(input[0]) && char.IsUpper(word[0])))
                {
                    try
                    {
                        phoneticPredictions.RemoveAt(i);
                    }
                    catch
                    {
                        phoneticPredictions.Remove(phoneticPredictions[i]);
                    }

                    // Removing shifts the next candidate into index i, so stepping back lets the
                    // loop's i++ revisit that same index.
                    i--;
                    continue;                  
                }
                MatchCollection words = _regex.Matches(word); // collecting each word inside the predictions.
                int y = 0;
                // A candidate survives only if every token is found; the first missing token
                // removes it.
                while (y < words.Count) // verifying if each word is spelled correctly.
                {
                    // Case-insensitive linear scan over all dictionary words for each token.
                    if (!dictionary.Words.Exists(m => m.Text.ToLower() == words[y].Value.ToLower()))
                    {
                        if (parallelOptions.CancellationToken.IsCancellationRequested) return predictions;
                        try
                        {
                            phoneticPredictions.RemoveAt(i);
                        }
                        catch
                        {
                            phoneticPredictions.Remove(phoneticPredictions[i]);
                        }
                        i--;
                        // The candidate is gone, so its remaining tokens are not checked.
                        break;
                    }
                    else y++;                  
                }
            }
            // With scores 90, 70 and 50 and a limit of 2, Take keeps 90 and 70, and Reverse yields
            // 70 then 90, so the best prediction comes last.
            phoneticPredictions = phoneticPredictions.OrderByDescending(k => k.value).Take(_numberOfPredictions).Reverse().ToList();

            foreach (CommonLibrary.Result result in phoneticPredictions)
            {
                PredictionValue prediction = new PredictionValue();
                // Joins a detached hyphen to the preceding word, so "well -known" becomes
                // "well-known".
                prediction.Prediction = result.text.Replace(" -", "-");
                prediction.Value = result.value;
                prediction.Type = PredictionTypes.PHONETIC;
                predictions.Add(prediction);
            }
            return predictions;
        }
        #endregion
    }
}
