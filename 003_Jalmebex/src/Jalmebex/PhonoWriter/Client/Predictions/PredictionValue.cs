/*
 * Holds one suggestion: its text, its score and the predictor that produced it.
 */
namespace Jalmebex.PhonoWriter.Client.Predictions
{
	public class PredictionValue
	{
		public string Prediction;
		public float Value;
		public PredictionTypes Type;
	}
}
