/*
 * Declares what each engine subclass must provide: descriptive flags, capability lists, and
 * abstract text correction, prediction, speaking, stopping, disposal and voice selection.
 */
using System.Collections.Generic;
using ZALVAVIA.PhonoWriter.CommonLibrary;

namespace ZALVAVIA.PhonoWriter.CommonLibrary
{
    public abstract class AbstractEngine
    {
        public string ShortName { get; set; }
        public string FullName { get; set; }
        public bool CanPlayAudio { get; set; }
        public bool IsInternetRequired { get; set; }

        /// <summary>
        /// No initializer is given, so these lists stay null until a subclass or caller assigns
        /// them.
        /// </summary>
        public List<string> AvailableCultures { get; set; }
        public List<string> AvailableLanguages { get; set; }
        public List<string> AvailableVoices { get; set; }

        public abstract string CorrectText(string text, string lang);
        /// <summary>
        /// Returns candidates as Result pairs of text and float.
        /// </summary>
        public abstract List<Result> PhoneticPrediction(string text, string lang);
        public abstract void Speak(string text, string lang, int volume, int speed);
        public abstract void StopSpeaking();
        public abstract void Dispose();
        public abstract void SetVoiceToUse(string voiceName);
    }
}
