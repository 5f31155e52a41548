using System.Collections.Generic;

namespace Jalmebex.PhonoWriter.CommonLibrary
{
    /// <summary>
    /// This is an abstract class for the engines to be implemented.
    /// </summary>
    public abstract class AbstractEngine
    {
        /// <summary>
        /// Gets or sets the short name.
        /// </summary>
        /// <value>The short name.</value>
        public string ShortName { get; set; }

        /// <summary>
        /// Gets or sets the full name of the engine.
        /// </summary>
        /// <value>The full name.</value>
        public string FullName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can play audio.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can play audio; otherwise, <c>false</c>.
        /// </value>
        public bool CanPlayAudio { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether internet is required to use the method.
        /// </summary>
        /// <value><c>true</c> if this instance is internet required; otherwise, <c>false</c>.</value>
        public bool IsInternetRequired { get; set; }

        /// <summary>
        /// Gets or sets the set of available cultures for the engine.
        /// </summary>
        /// <value>The available cultures.</value>
        public List<string> AvailableCultures { get; set; }

        /// <summary>
        /// Gets or sets the set of available languages for the engine.
        /// </summary>
        /// <value>The available languages.</value>
        public List<string> AvailableLanguages { get; set; }

        /// <summary>
        /// Gets or sets the available voices for the engine.
        /// </summary>
        /// <value>The available voices.</value>
        public List<string> AvailableVoices { get; set; }

        /// <summary>
        /// This method corrects the text wrt the input language.
        /// </summary>
        /// <param name="text">The text to be corrected..</param>
        /// <param name="lang">The language of the text.</param>
        /// <returns>The corrected text.</returns>
        public abstract string CorrectText(string text, string lang);

        /// <summary>
        /// This method predicts the probability list for the input text.
        /// </summary>
        /// <param name="text">The text for which the probabilities are to be predicted.</param>
        /// <param name="lang">The language of the input string.</param>
        /// <returns>The list of probabilities.</returns>
        public abstract List<Result> PhoneticPrediction(string text, string lang);

        /// <summary>
        /// This method speaks the input text using the voice provided.
        /// </summary>
        /// <param name="text">The text to read.</param>
        /// <param name="lang">The language for the text.</param>
        /// <param name="volume">The volume for playing the voice.</param>
        /// <param name="speed">The speect for playing the voice.</param>
        public abstract void Speak(string text, string lang, int volume, int speed);

        /// <summary>
        /// This method stops speaking.
        /// </summary>
        public abstract void StopSpeaking();

        /// <summary>
        /// This method allows to do any cleanup which is needed later on.
        /// </summary>
        public abstract void Dispose();

        /// <summary>
        /// This method allows engines to set the voice to be used to have sythethized voice or not/
        /// </summary>
        /// <param name="voiceName">Name of the voice.</param>
        public abstract void SetVoiceToUse(string voiceName);
    }

    /// <summary>
    /// This structure represents teh result of a prediction size and its content.
    /// </summary>
    public struct Result
    {
        /// <summary>
        /// The text to be realized.
        /// </summary>
        public string text;

        /// <summary>
        /// The probability.
        /// </summary>
        public float value;
    };
}
