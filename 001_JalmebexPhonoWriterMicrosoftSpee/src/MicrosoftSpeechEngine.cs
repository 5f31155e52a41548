using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Speech.Recognition;
using System.Speech.Recognition.SrgsGrammar;
using System.Speech.Synthesis;
using Jalmebex.PhonoWriter.CommonLibrary;

namespace Jalmebex.PhonoWriter.MicrosoftSpeechEngine
{
    /// <summary>
    /// Exported through MEF as an AbstractEngine so the host can discover and load this engine as a
    /// plug-in.
    /// </summary>
    [Export(typeof(AbstractEngine))]
    public class MicrosoftSpeechEngine : AbstractEngine
    {
        /// <summary>
        /// false means the Microsoft.Speech synthesizer is used and true means the System.Speech
        /// one (see the two constants below). It starts as false, so the Microsoft.Speech
        /// synthesizer is used until SetVoiceToUse picks a voice found in System.Speech.
        /// </summary>
        private bool currentSynthesizer;

        private Microsoft.Speech.Synthesis.SpeechSynthesizer synthesizerMicrosoft;
        private SpeechSynthesizer synthesizerSystem;
        private string voiceName;

        private const int DEFAULT_VOLUME = 50;
        private const int DEFAULT_SPEED = 0;
        private const bool MICROSOFT_SPEECH = false;
        private const bool SYSTEM_SPEECH = true;

        public MicrosoftSpeechEngine()
        {
            ShortName = "Microsoft";
            FullName = "Microsoft Speech: Voice Synthesis and Recognition";
            // Only the two-letter code of the installed UI culture, for example "de", while
            // AvailableCultures holds full recognizer names such as "de-DE".
            AvailableLanguages = new List<string> { CultureInfo.InstalledUICulture.TwoLetterISOLanguageName };
            CanPlayAudio = true;
            IsInternetRequired = false;
            //initialize available cultures
            AvailableCultures = new List<string>();
            // PhoneticPrediction accepts only these culture names, so that new CultureInfo(lang)
            // always has an installed recognizer behind it.
            foreach (RecognizerInfo ri in SpeechRecognitionEngine.InstalledRecognizers())
            {
                AvailableCultures.Add(ri.Culture.Name);
            }

            //Synthesizer getting init
            synthesizerMicrosoft = new Microsoft.Speech.Synthesis.SpeechSynthesizer();
            synthesizerMicrosoft.Volume = DEFAULT_VOLUME;
            synthesizerMicrosoft.Rate = DEFAULT_SPEED;
            synthesizerMicrosoft.SetOutputToDefaultAudioDevice();
            //init other speech synthesizer
            synthesizerSystem = new SpeechSynthesizer();
            synthesizerSystem.Volume = DEFAULT_VOLUME;
            synthesizerSystem.Rate = DEFAULT_SPEED;
            synthesizerSystem.SetOutputToDefaultAudioDevice();

            //Load voices for the speech (here text to speech only)
            LoadVoices();
        }

        /// <summary>
        /// Voice names from both synthesizers go into one list, Microsoft.Speech first. A name
        /// installed in both appears twice. Calling this again appends to the list rather than
        /// rebuilding it.
        /// </summary>
        private void LoadVoices()
        {
            if (AvailableVoices == null)
            {
                AvailableVoices = new List<string>();
            }

            if (synthesizerMicrosoft.GetInstalledVoices() != null)
            {
                foreach (var voice in synthesizerMicrosoft.GetInstalledVoices())
                {
                    Microsoft.Speech.Synthesis.VoiceInfo info = voice.VoiceInfo;
                    AvailableVoices.Add(info.Name);
                }
            }
            if (synthesizerSystem.GetInstalledVoices() != null)
            {
                foreach (var voice in synthesizerSystem.GetInstalledVoices())
                {
                    VoiceInfo info = voice.VoiceInfo;
                    AvailableVoices.Add(info.Name);
                }
            }

            //Select the first voice on the list
            if (AvailableVoices.Count > 0)
            {
                // Only the name is stored here. No SelectVoice call is made, so each synthesizer
                // keeps its own default voice until SetVoiceToUse is called.
                voiceName = AvailableVoices[0];
            }
        }

        public override void Dispose()
        {
            dispose(synthesizerMicrosoft);
            dispose(synthesizerSystem);
        }

        void dispose(IDisposable disposable)
        {
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// Select the voice to be used to read the text.
        /// </summary>
        /// <param name="voiceName"></param>
        public override void SetVoiceToUse(string voiceName)
        {
            this.voiceName = voiceName;
            currentSynthesizer = MICROSOFT_SPEECH;
            //check if the voice is found in the system synthesizer
            if (synthesizerSystem.GetInstalledVoices().Any(x => x.VoiceInfo.Name == voiceName))
            {
                currentSynthesizer = SYSTEM_SPEECH;
            }
            // A name unknown at load time falls back to the first installed voice of the chosen
            // synthesizer. If that synthesizer has no voices, the method returns before
            // SelectVoice, and voiceName keeps the requested name.
            if (!AvailableVoices.Contains(voiceName))
            {
                if (!currentSynthesizer)
                {
                    ReadOnlyCollection<Microsoft.Speech.Synthesis.InstalledVoice> installedVoices = synthesizerMicrosoft.GetInstalledVoices();
                    if (installedVoices.Count == 0)
                    {
                        return;
                    }
                    this.voiceName = installedVoices[0].VoiceInfo.Name;
                }
                else
                {
                    ReadOnlyCollection<InstalledVoice> installedVoices = synthesizerSystem.GetInstalledVoices();
                    if (installedVoices.Count == 0)
                    {
                        return;
                    }
                    this.voiceName = installedVoices[0].VoiceInfo.Name;
                }
            }
            
            if (!currentSynthesizer)
            {
                synthesizerMicrosoft.SelectVoice(this.voiceName);
            }
            else
            {
                synthesizerSystem.SelectVoice(this.voiceName);
            }
        }

        public override string CorrectText(string text, string lang)
        {
            return "";
        }

        private string Correction(string text, string lang)
        {
            if (lang == "de-DE")
            {
                return text.Replace("ehr", "ähr");
            }
            return text;
        }

        /// <summary>
        /// Lets the speech recognition engine predict what the particular text sounds like.
        /// The results are given in order of their confidence.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="lang"></param>
        /// <returns></returns>
        public override List<Result> PhoneticPrediction(string text, string lang)
        {
            var results = new List<Result>();
            // The correction runs before the emptiness check, and the spoken text is the corrected
            // one. For example, with "de-DE", "mehr" is spoken as "mähr".
            text = Correction(text, lang);
            if (string.IsNullOrWhiteSpace(text) || !AvailableCultures.Contains(lang))
            {
                return results;
            }

            // The System.Speech path repeats the same synthesize-then-recognize steps. It does not
            // check for blank text or unknown cultures itself, so it relies on this method having
            // done so.
            if (currentSynthesizer == SYSTEM_SPEECH)
            {
                return PhoneticPredictionSystem(text, lang);
            }

            using (var stream = new MemoryStream())
            {
                // A fresh synthesizer is used so that the shared one keeps its default-device
                // output and any asynchronous speech it is playing is left alone.
                using (Microsoft.Speech.Synthesis.SpeechSynthesizer s = new Microsoft.Speech.Synthesis.SpeechSynthesizer())
                {
                    s.SelectVoice(voiceName);
                    s.Volume = DEFAULT_VOLUME;
                    s.Rate = DEFAULT_SPEED;

                    if (lang == "de-DE")
                    {
                        // The rate runs from -10 to 10, so -5 makes German speech about halfway
                        // toward the slowest rate.
                        s.Rate = -5;
                    }
                    
                    // Every failure path returns the empty list instead of throwing.
                    if (SpeechRecognitionEngine.InstalledRecognizers().Count() == 0)
                    {
                        return results;
                    }
                    using (SpeechRecognitionEngine recognizingEngine = new SpeechRecognitionEngine(new CultureInfo(lang)))
                    {
                        try
                        {
                            recognizingEngine.LoadGrammar(new DictationGrammar());
                        }
                        catch
                        {  
                            return results;
                        }

                        // Speak is synchronous, so the stream holds the whole wave before it is
                        // rewound and handed to the recognizer.
                        s.SetOutputToWaveStream(stream);
                        s.Speak(text);

                        stream.Position = 0; //reinit pointer to stream beginning
                        recognizingEngine.SetInputToWaveStream(stream);

                        var recognized = recognizingEngine.Recognize();
                        if (recognized is null)
                        {
                            return results;
                        }
                        // Result is assigned field by field without being constructed, so it is a
                        // struct. Each Add stores a copy, which lets the same local be reused for
                        // the alternates.
                        Result result;
                        result.text = recognized.Text;
                        result.value = recognized.Confidence;
                        results.Add(result);

                        // The list holds the top result first, followed by the alternates by
                        // descending confidence. Nothing removes an alternate whose text repeats
                        // the top result.
                        var ordered = recognized.Alternates.OrderByDescending(k => k.Confidence);

                        foreach (var alternative in ordered)
                        {
                            result.text = alternative.Text;
                            result.value = alternative.Confidence;
                            results.Add(result);
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Public, so a caller can reach it directly and skip the blank-text and culture checks
        /// done in PhoneticPrediction.
        /// </summary>
        public List<Result> PhoneticPredictionSystem(string text, string lang)
        {
            var results = new List<Result>();
            using (var stream = new MemoryStream())
            {
                using (SpeechSynthesizer s = new SpeechSynthesizer())
                {
                    s.SelectVoice(voiceName);
                    s.Volume = DEFAULT_VOLUME;
                    s.Rate = DEFAULT_SPEED;

                    if (lang == "de-DE")
                    {
                        s.Rate = -5;
                    }

                    if (SpeechRecognitionEngine.InstalledRecognizers().Count() == 0)
                    {
                        return results;
                    }



                    using (SpeechRecognitionEngine recognizingEngine = new SpeechRecognitionEngine(new CultureInfo(lang)))
                    {
                        try
                        {
                            recognizingEngine.LoadGrammar(new DictationGrammar());                            
                        }
                        catch
                        {                            
                            return results;
                        }

                        s.SetOutputToWaveStream(stream);
                        s.Speak(text);
                        
                        stream.Position = 0; //reinit pointer to stream beginning
                        recognizingEngine.SetInputToWaveStream(stream);

                        var recognized = recognizingEngine.Recognize();
                        if (recognized is null)
                        {
                            return results;
                        }
                        Result result;
                        result.text = recognized.Text;
                        result.value = recognized.Confidence;
                        results.Add(result);

                        var ordered = recognized.Alternates.OrderByDescending(k => k.Confidence);

                        foreach (var alternative in ordered)
                        {
                            result.text = alternative.Text;
                            result.value = alternative.Confidence;
                            results.Add(result);
                        }
                    }
                }
            }
            return results;
        }  



        /// <summary>
        /// Pending speech is cancelled before the volume and rate change, so only this text plays.
        /// Volume (0 to 100) and rate (-10 to 10) stay set for later calls. lang is not used.
        /// </summary>
        public override void Speak(string text, string lang, int volume, int speed)
        {
            if (currentSynthesizer == MICROSOFT_SPEECH)
            {
                synthesizerMicrosoft.SpeakAsyncCancelAll();
                synthesizerMicrosoft.Volume = volume;
                synthesizerMicrosoft.Rate = speed;

                synthesizerMicrosoft.SpeakAsync(text);
            }
            else
            {
                synthesizerSystem.SpeakAsyncCancelAll();
                synthesizerSystem.Volume = volume;
                synthesizerSystem.Rate = speed;

                synthesizerSystem.SpeakAsync(text);
            }
        }

        public override void StopSpeaking()
        {
            // Only the synthesizer currently selected is cancelled. Speech already queued on the
            // other one keeps playing.
            if (currentSynthesizer == MICROSOFT_SPEECH)
            {
                synthesizerMicrosoft.SpeakAsyncCancelAll();
            }
            else
            {
                synthesizerSystem.SpeakAsyncCancelAll();
            }
        }
    }
}
