/*
 * Suggests words from the current language whose phonetic hash is close to the typed input, ranked
 * by distance. The input's hash is split into a consonant part and a vowel part. Visible words are
 * scanned in parallel slices, and each word's stored FuzzyHash is compared part by part. Matches
 * go into a shared concurrent dictionary keyed by word, and lower values rank better. Two-letter
 * input takes a separate Levenshtein path instead.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Jalmebex.PhonoWriter.Client.Predictions.Algorithms;
using Jalmebex.PhonoWriter.Client.Utils;
using Jalmebex.PhonoWriter.Core.Database.Models;
using Jalmebex.PhonoWriter.Core.Algorithms;
using Jalmebex.PhonoWriter.Core.Enumerations;

namespace Jalmebex.PhonoWriter.Client.Predictions
{
	internal class PredictionFuzzy : Prediction
	{
		public PredictionFuzzy()
		{
			_name = "Fuzzy";
		}

		public override List<PredictionValue> Work( string input, ParallelOptions parallelOptions )
		{
			var predictionValues = new List<PredictionValue>();

			if ( parallelOptions.CancellationToken.IsCancellationRequested )
				return predictionValues;

			if ( !_app.Configuration.FuzzyPredictionActivated )
				return predictionValues;

			var predictionNumber = _app.Configuration.FuzzyPredictionNumber;
			var words = _app.LanguagesManager.CurrentLanguage.Words.Where( w => !w.IsHidden ).ToList();

			// Uses half the processors, and at least one thread. Each thread scans a contiguous
			// slice of words. For example, 10 words on 8 processors give 4 threads with a range of
			// 2, so the last thread covers indices 6 to 9.
			int numberOfThreads = Math.Max( 1, Environment.ProcessorCount / 2 );
			var range = words.Count / numberOfThreads;

			var wordsByValue = new ConcurrentDictionary< Word, int >();
			string hash = Jalmebex.PhonoWriter.Core.Algorithms.SplitterHashing.Hash( input, (LanguagesEnum)_app.LanguagesManager.CurrentLanguage.Id );

			string[] hashes = hash.Split( ',' );
			string hashConsonants = hashes[0];
			string hashVowels = hashes[1];

			// An input whose hash is only the separator has no consonants or vowels, so it yields
			// nothing.
			if ( hash == "," )
				return predictionValues;

			// Two-letter input skips hash comparison. It returns only two-letter words at
			// Levenshtein distance 0 or 1, most frequent first, each valued by its occurrence.
			if ( input.Length == 2 )
			{
				var twoCharWords =
					words.Where( w => w.Text.Length == 2 )
						.Where( w => Jalmebex.PhonoWriter.Client.Utils.DistanceUtil.LevenshteinDistance( w.Text, input ) < 2 )
						.OrderByDescending( o => o.Occurrence ).Take( predictionNumber ).ToList();

				foreach ( var word in twoCharWords )
				{
					PredictionValue prediction = new PredictionValue();
					prediction.Prediction = word.Text;
					prediction.Value = word.Occurrence;
					prediction.Type = PredictionTypes.FUZZY;
					predictionValues.Add( prediction );
				}

				return predictionValues;
			}

			Parallel.For( 0, numberOfThreads, id =>
			{
				var start = range * id;
				var end = id == numberOfThreads - 1 ? words.Count : Math.Min( range * ( id + 1 ), words.Count );

				for ( int i = start; i < end; i++ )
				{
					if ( parallelOptions.CancellationToken.IsCancellationRequested )
						return;

					// Words shorter than three letters are left to the two-letter path.
					if ( words[ i ].Text.Length < 3 )
						continue;

					if ( words[ i ].FuzzyHash == hash )
					{
						// Exact hash matches get their negated occurrence, so among them the more
						// frequent words sort first.
						wordsByValue.TryAdd( words[ i ], -words[ i ].Occurrence );
						continue;
					}

					string[] hashes1 = Core.Algorithms.SplitterHashing.Split( words[ i ].FuzzyHash );
					if ( hashes1.Length < 2 )
						continue;

					string hashConsonants1 = hashes1[ 0 ];
					string hashVowels1 = hashes1[ 1 ];

					if ( parallelOptions.CancellationToken.IsCancellationRequested )
						return;

					var hotDogDistance = Jalmebex.PhonoWriter.Client.Utils.DistanceUtil.HotDogDistance( input, words[ i ].Text.ToLowerInvariant() );

					int value = 0;
					int account_initiale = Jalmebex.PhonoWriter.Client.Utils.DistanceUtil.HotDogDistance( hashConsonants, hashConsonants1 ) + value;
					int voyel = Jalmebex.PhonoWriter.Client.Utils.DistanceUtil.HotDogDistance( hashVowels, hashVowels1 );
					int score = account_initiale + voyel;

					// A word is kept only if the consonant distance is under 4 and the vowel
					// distance is under 3. Its value adds the spelling distance to both. For
					// example, distances of 3, 2 and 1 give 6.
					if ( account_initiale < 4 && voyel < 3 )
						wordsByValue.TryAdd( words[ i ], hotDogDistance + score );
				}
			} );

			// Takes twice the wanted count in ascending value, so distinct Word entries sharing a
			// text can be skipped while still filling up to predictionNumber.
			foreach ( var word in wordsByValue.OrderBy( o => o.Value ).ThenBy( b => b.Value < 0 ).Take( predictionNumber * 2 ) )
			{
				if ( predictionValues.Count( f => f.Prediction == word.Key.Text ) == 0 )
				{
					PredictionValue prediction = new PredictionValue { Prediction = word.Key.Text, Value = word.Value, Type = PredictionTypes.FUZZY };
					predictionValues.Add( prediction );

					if ( predictionValues.Count == predictionNumber )
						break;
				}
			}

			return predictionValues;
		}
	}
}
