/*
 * Suggests the words that most often followed the input word, using stored word pairs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Jalmebex.PhonoWriter.Core.Database.Models;

namespace Jalmebex.PhonoWriter.Client.Predictions
{
	internal class PredictionRelationship : Prediction
	{
		public PredictionRelationship()
		{
			_name = "Relationship";
		}

		public override List<PredictionValue> Work( string input, ParallelOptions parallelOptions )
		{
			var predictionValues = new List<PredictionValue>();

			if ( parallelOptions.CancellationToken.IsCancellationRequested )
				return predictionValues;

			// The lookup ignores case, and unknown input yields no suggestions.
			var word = _app.LanguagesManager.CurrentLanguage.Words.Find( m => m.Text.ToLower() == input.ToLower() );

			if ( word == null )
				return predictionValues;

			var begginingWord = word;

			// Takes at most ten pairs, most frequent first. Hidden next words are dropped, so
			// fewer may be returned. Each suggestion is valued by the next word's own occurrence
			// rather than by the pair's.
			var pairs = _app.DatabaseController.PairsController.ResearchByFirstWord( begginingWord ).OrderByDescending( o => o.Occurrence ).Take( 10 ).ToList();
			foreach ( var item in pairs )
			{
				var word1 = _app.DatabaseController.WordsController.Research( item.NextWord );
				if ( word1.IsHidden )
					continue;
				PredictionValue prediction = new PredictionValue { Prediction = word1.Text, Value = word1.Occurrence, Type = PredictionTypes.RELATIONSHIP };
				predictionValues.Add( prediction );
			}

			return predictionValues;
		}
	}
}
