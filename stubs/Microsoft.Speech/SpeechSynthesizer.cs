// Stand-in for the Microsoft Speech Platform's Microsoft.Speech.Synthesis (not served by any registry):
// only the members MicrosoftSpeechEngine calls, each handed on to System.Speech.Synthesis, which has the same shape.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Microsoft.Speech.Synthesis
{
    public class SpeechSynthesizer : IDisposable
    {
        private readonly System.Speech.Synthesis.SpeechSynthesizer _synthesizer = new System.Speech.Synthesis.SpeechSynthesizer();

        public int Rate { get => _synthesizer.Rate; set => _synthesizer.Rate = value; }

        public int Volume { get => _synthesizer.Volume; set => _synthesizer.Volume = value; }

        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices()
        {
            return _synthesizer.GetInstalledVoices().Select(v => new InstalledVoice(new VoiceInfo(v.VoiceInfo.Name))).ToList().AsReadOnly();
        }

        public void SelectVoice(string name) => _synthesizer.SelectVoice(name);

        public void SetOutputToDefaultAudioDevice() => _synthesizer.SetOutputToDefaultAudioDevice();

        public void SetOutputToWaveStream(Stream audioDestination) => _synthesizer.SetOutputToWaveStream(audioDestination);

        public void Speak(string textToSpeak) => _synthesizer.Speak(textToSpeak);

        public void SpeakAsync(string textToSpeak) => _synthesizer.SpeakAsync(textToSpeak);

        public void SpeakAsyncCancelAll() => _synthesizer.SpeakAsyncCancelAll();

        public void Dispose() => _synthesizer.Dispose();
    }

    public class InstalledVoice
    {
        internal InstalledVoice(VoiceInfo voiceInfo)
        {
            VoiceInfo = voiceInfo;
        }

        public VoiceInfo VoiceInfo { get; }
    }

    public class VoiceInfo
    {
        internal VoiceInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
