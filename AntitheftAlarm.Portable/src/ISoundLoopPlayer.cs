/*
 * Defines a sound player with play, stop and load-by-file-name operations.
 */
namespace AntitheftAlarm.Portable
{
    public interface ISoundLoopPlayer
    {
        void Play();

        void Stop();

        void Load(string fileName);
    }
}
