// Stand-in for System.Speech.Synthesis (a speech device, absent from Mono): instead of speaking,
// each phrase is written to standard output, so a run shows what would be said.
using System;
using System.Globalization;

namespace System.Speech.Synthesis
{
    public enum SynthesizerState { Ready, Speaking, Paused }

    public class VoiceInfo
    {
        /// <summary>The user's language; an English voice where none is set.</summary>
        public CultureInfo Culture { get; } = CultureInfo.CurrentUICulture.Name == "" ? new CultureInfo("en-US") : CultureInfo.CurrentUICulture;
    }

    public class SpeechSynthesizer : IDisposable
    {
        public SynthesizerState State { get; private set; } = SynthesizerState.Ready;

        public VoiceInfo Voice { get; } = new VoiceInfo();

        public void SpeakAsync(string textToSpeak)
        {
            Console.WriteLine("[voce] " + textToSpeak);
            Console.Out.Flush();
        }

        public void SpeakAsyncCancelAll()
        {
        }

        public void Dispose()
        {
        }
    }
}
