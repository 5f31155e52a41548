/*
 * Lists the prediction kinds the client can tell apart.
 */
namespace Jalmebex.PhonoWriter.Client.Predictions {
    public enum PredictionTypes {
        CLASSIC,
        PHONETIC,
        FUZZY,
        RELATIONSHIP,
        ALTERNATIVE
    }
}
