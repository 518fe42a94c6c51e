/*
 * Implements the sound loop player with empty methods, so play, stop and load have no effect.
 */
namespace AntitheftAlarm.Portable
{
    public class FakeSoundPlayer : ISoundLoopPlayer
    {
        public void Play()
        {
        }

        public void Stop()
        {
        }

        public void Load(string fileName)
        {
        }
    }
}
