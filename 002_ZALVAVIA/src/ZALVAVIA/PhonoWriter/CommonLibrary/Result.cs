/*
 * Pairs a text candidate with a float value, the element type PhoneticPrediction returns.
 */
namespace ZALVAVIA.PhonoWriter.CommonLibrary
{
    public struct Result
    {
        public string text;
        public float value;
    }
}
