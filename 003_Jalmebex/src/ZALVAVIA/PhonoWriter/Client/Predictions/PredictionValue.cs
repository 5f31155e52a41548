using ZALVAVIA.PhonoWriter.Client.Enumerations;

namespace ZALVAVIA.PhonoWriter.Client.Predictions
{
    /// <summary>
    /// One suggestion shown to the user. Type records which predictor produced it.
    /// </summary>
    public class PredictionValue
    {
        /// <summary>
        /// String representing the prediction.
        /// </summary>
        public string Prediction;
        /// <summary>
        /// Predicted value from 0 to 100.
        /// </summary>
        public float Value;
        /// <summary>
        /// Type of prediction.
        /// </summary>
        public PredictionTypes Type;
    }
}
