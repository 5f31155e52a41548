/*
 * Produces phonetic suggestions by asking the current engine for candidates, removing unsuitable
 * or unknown ones, and keeping the highest-valued few. The prediction count and the word pattern
 * are read once, at construction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Jalmebex.PhonoWriter.CommonLibrary;
using Jalmebex.PhonoWriter.Core.Database.Models;

namespace Jalmebex.PhonoWriter.Client.Predictions
{
	internal class PredictionPhonetic : Prediction
	{
		private int _numberOfPredictions;
		private Regex _regex;
		private List< Word > _words;

		public PredictionPhonetic()
		{
			_name = "Phonetic";

			_numberOfPredictions = _app.Configuration.PhoneticPredictionNumber;
			_regex = new Regex( @"(\w+)", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant );

			_words = _app.LanguagesManager.CurrentLanguage.Words;
		}

		public override List<PredictionValue> Work( string input, ParallelOptions parallelOptions )
		{
			var predictionValues = new List<PredictionValue>();

			if ( !_app.Configuration.PhoneticPredictionActivated )
				return predictionValues;

			if ( parallelOptions.CancellationToken.IsCancellationRequested )
				return predictionValues;

			// Input outside the configured length bounds gets no phonetic suggestions.
			if ( input.Length < _app.Configuration.PhoneticMinCharNumber || input.Length > _app.Configuration.PhoneticMaxCharNumber )
				return predictionValues;

			var language = _app.LanguagesManager.CurrentLanguage;
			var results = _app.EnginesManager.CurrentEngine.PhoneticPrediction( input, Client.Utils.LanguageUtils.ConvertLanguageToString( _app.Configuration.Language, false ) ).Distinct().ToList();

			for ( var j = 0; j < results.Count; j++ )
			{
				if ( parallelOptions.CancellationToken.IsCancellationRequested )
					return predictionValues;

				var text = results[ j ].text;

				// Rejects texts that are shorter than two characters, contain a period or a
				// typographic apostrophe, or start with a hyphen. Outside French, it also rejects
				// texts that start capitalised when the input starts lowercase. Decrementing j
				// after a removal makes the element shifted into index j the next one checked.
				if ( text.Length < 2 || text.Contains( "." ) || text.Contains( "’" ) || text.Substring( 0, 1 ) == "-" || ( language.Id != ( int )Core.Enumerations.LanguagesEnum.Francais && char.IsLower( input[ 0 ] ) &&
				                                                                                                           char.IsUpper( text[ 0 ] ) ) )
				{
					try
					{
						results.RemoveAt( j );
					}
					catch
					{
						results.Remove( results[ j ] );
					}

					j--;
					continue;
				}

				// Splits the candidate into runs of word characters. The candidate survives only
				// if every run matches a known word case-insensitively and no entry with that text
				// is hidden.
				var words = _regex.Matches( text );

				for ( var j1 = 0; j1 < words.Count; j1++ )
				{
					if ( language.Words.Exists( m => m.Text.ToLower() == words[ j1 ].Value.ToLower() ) && !language.Words.Exists( m => m.Text.ToLower() == words[ j1 ].Value.ToLower() && m.IsHidden ) )
						continue;

					if ( parallelOptions.CancellationToken.IsCancellationRequested )
						return predictionValues;

					try
					{
						results.RemoveAt( j );
					}
					catch
					{
						results.Remove( results[ j ] );
					}

					j--;
					break;
				}
			}

			// The highest values are taken and then reversed, so the list ends with the best
			// candidate.
			results = results.OrderByDescending( k => k.value ).Take( _numberOfPredictions ).Reverse().ToList();

			foreach ( Result token in results )
			{
				var prediction = new PredictionValue();
				// Rejoins a hyphen that a space separated from the preceding word.
				prediction.Prediction = token.text.Replace( " -", "-" );
				prediction.Value = token.value;
				prediction.Type = PredictionTypes.PHONETIC;
				predictionValues.Add( prediction );
			}

			return predictionValues;
		}
	}
}
