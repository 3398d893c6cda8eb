/*
 * Contract with two parameterless void methods that start and stop speech-to-text.
 */
namespace Briveren.Cab3.VoiceControl
{
    public interface ISpeechToText
    {
        void StartSpeechToText();
        void StopSpeechToText();
    }
}
