/*
 * Rotates through numbered variants of one sound so quick repeats do not share an instance. With
 * max_instance 3, successive PlaySound calls play name1, name2, name3, then name1 again, through
 * AudioManager.
 */
using Microsoft.Xna.Framework.Media;

namespace Shared
{
    class AudioEffect
    {
        string sound_name;
        int max_instance;
        int instance_number;
        public AudioEffect(string _sound_name, int _max_instance)
        {
            sound_name = _sound_name;
            max_instance = _max_instance;
        }
        public void PlaySound()
        {
            if (instance_number < max_instance)
            {
                instance_number ++;
            }
            else
            {
                instance_number = 1;
            }
            AudioManager.PlaySound(sound_name + instance_number);
        }
    }
}
