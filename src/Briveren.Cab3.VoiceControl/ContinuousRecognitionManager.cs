/*
 * Exposes StartRecognizing, a parameterless method whose body runs no statements.
 */
namespace Briveren.Cab3.VoiceControl
{
    public class ContinuousRecognitionManager
    {
        public void StartRecognizing()
        {
        }
    }
}
