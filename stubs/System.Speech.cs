// Stand-in for System.Speech.Synthesis (not in Mono): the text is spoken by espeak-ng into a WAV
// file or stream. Rate runs from -10 (slow) to 10 (fast) as in the original.
using System.Diagnostics;
using System.IO;

namespace System.Speech.Synthesis
{
    public class SpeechSynthesizer : IDisposable
    {
        Stream waveStream;
        string waveFile;

        public int Rate { get; set; }

        public void SetOutputToWaveStream(Stream stream) { waveStream = stream; waveFile = null; }
        public void SetOutputToWaveFile(string path) { waveFile = path; waveStream = null; }
        public void SetOutputToDefaultAudioDevice() { waveStream = null; waveFile = null; }
        public void SetOutputToNull() { waveStream = null; waveFile = null; }

        public void Speak(string text)
        {
            if (waveStream == null && waveFile == null) return;
            string file = waveFile ?? Path.GetTempFileName();
            var start = new ProcessStartInfo("espeak-ng", "-s " + (175 + Rate * 10) + " -w \"" + file + "\" \"" + text.Replace("\"", "") + "\"")
            { UseShellExecute = false };
            using (Process p = Process.Start(start)) p.WaitForExit();
            if (waveStream != null)
            {
                byte[] wav = File.ReadAllBytes(file);
                waveStream.Write(wav, 0, wav.Length);
                File.Delete(file);
            }
        }

        public void Dispose() { }
    }
}
