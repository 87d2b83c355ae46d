/*
 * Keeps static banks of sound effect instances and songs, loaded from the content pipeline under
 * short aliases, and plays them according to the player's settings. settingArray[0] gates effects
 * and settingArray[1] gates music; each allows playback only when it is 0. Each alias maps to a
 * single SoundEffectInstance, so one alias cannot overlap itself. The loader therefore registers
 * the same asset under several aliases, such as match1 to match3, which AudioEffect and PlayEffect
 * cycle through. Music goes through MediaPlayer and is skipped whenever the game does not control
 * it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace Shared
{
    public class AudioManager
    {
        private static readonly string soundAssetLocation = "Sound/";

        /// <summary>
        /// Shared by all callers through static members; keys are aliases, not asset names.
        /// </summary>
        public static Dictionary<string, SoundEffectInstance> soundBank = new Dictionary<string, SoundEffectInstance>();
        public static Dictionary<string, Song> musicBank = new Dictionary<string, Song>();

        private static AudioManager audioManager = null;
        public static AudioManager Instance { get { return audioManager; } }
        /// <summary>
        /// If an alias is already taken, the first instance is kept and the new one is disposed.
        /// </summary>
        public static void LoadSound(string contentName, string alias, ContentManager contentManager)
        {
            SoundEffectInstance sound =  contentManager.Load<SoundEffect>(soundAssetLocation + contentName).CreateInstance();

            if (!soundBank.ContainsKey(alias))
            {
                soundBank.Add(alias, sound);
            }
            else
            {
                sound.Dispose();
            }
        }
        /// <summary>
        /// Unlike LoadSound, a repeated alias simply keeps the earlier Song; nothing is disposed.
        /// </summary>
        public static void LoadSong(string contentName, string alias, ContentManager contentManager)
        {
            Song song  = contentManager.Load<Song>(soundAssetLocation + contentName);
            if (!musicBank.ContainsKey(alias))
            {
                musicBank.Add(alias, song);
            }
        }
        /// <summary>
        /// Each numbered group loads one asset several times, giving every alias its own instance.
        /// For example, TNT1, TNT2 and TNT3 let three explosions sound at once.
        /// </summary>
        public static void LoadSounds(ContentManager contentManager)
        {
            LoadSound("click", "click", contentManager);

            LoadSound("BubbleCrush", "match1", contentManager);
            LoadSound("BubbleCrush", "match2", contentManager);
            LoadSound("BubbleCrush", "match3", contentManager);

            LoadSound("TNT", "TNT1", contentManager);
            LoadSound("TNT", "TNT2", contentManager);
            LoadSound("TNT", "TNT3", contentManager);

            LoadSound("star_earn", "star_earn", contentManager);

            LoadSound("TNTBig", "TNTBig", contentManager);

            LoadSound("pet_collect", "pet1", contentManager);
            LoadSound("pet_collect", "pet2", contentManager);
            LoadSound("pet_collect", "pet3", contentManager);

            // This asset goes into the effect bank rather than musicBank, so it plays through the
            // SoundEffectInstance methods, not MediaPlayer.
            LoadSound("Music_HeroMode", "bonus_music", contentManager);
            LoadSound("rocket", "rocket", contentManager);
            LoadSound("sound_tool_same", "sound_tool_same", contentManager);

            LoadSound("MagnetShoot", "MagnetShoot", contentManager);
            LoadSound("Missle", "Missle", contentManager);
            LoadSound("Missle1", "Missle1", contentManager);
            LoadSound("Missle1", "Missle2", contentManager);

            LoadSound("BubbleCrush", "BubbleCrush", contentManager);
            LoadSound("ring", "ring", contentManager);
            LoadSound("fly_target", "collect1", contentManager);
            LoadSound("fly_target", "collect2", contentManager);
            LoadSound("fly_target", "collect3", contentManager);
            LoadSound("fly_target", "collect4", contentManager);
            LoadSound("GenBomb", "special0", contentManager);
            LoadSound("GenBomb", "special1", contentManager);
            LoadSound("GenBomb", "special2", contentManager);
            LoadSound("GenBomb", "special3", contentManager);
            LoadSound("win", "win", contentManager);
            LoadSound("failed", "failed", contentManager);
            LoadSound("sound_star1", "achieve_star1", contentManager);
            LoadSound("sound_star2", "achieve_star2", contentManager);
            LoadSound("sound_star3", "achieve_star3", contentManager);           

            LoadSound("bricks", "bricks1", contentManager);
            LoadSound("bricks", "bricks2", contentManager);
            LoadSound("bricks", "bricks3", contentManager);

            LoadSound("power_select", "power_select", contentManager);
            LoadSound("merge", "merge", contentManager);
            LoadSound("all_blast_start", "all_blast_start", contentManager);
            LoadSound("victory2", "complete", contentManager);
            LoadSound("glass", "ice1", contentManager);
            LoadSound("glass", "ice2", contentManager);
            LoadSound("glass", "ice3", contentManager);

            LoadSound("crystal", "crystal", contentManager);

            LoadSound("shuffle", "shuffle", contentManager);

            LoadSound("hammer", "hammer", contentManager);

            LoadSound("special", "special", contentManager);

            LoadSound("create_special", "create_special", contentManager);
            LoadSound("coin", "coin1", contentManager);
            LoadSound("coin", "coin2", contentManager);
            LoadSound("coin", "coin3", contentManager);

            LoadSound("wrong_piece", "wrong_piece", contentManager);

            LoadSound("colored_brick", "colored_brick1", contentManager);
            LoadSound("colored_brick", "colored_brick1", contentManager);
            LoadSound("colored_brick", "colored_brick1", contentManager);

            LoadSound("pop_fantastic", "pop_fantastic", contentManager);
            LoadSound("pop_great", "pop_great", contentManager);
            LoadSound("pop_nice", "pop_nice", contentManager);
            LoadSound("pop_wonderful", "pop_wonderful", contentManager);
            
        }
        public static void LoadMusic(ContentManager contentManager)
        {
            LoadSong("music", "music", contentManager);
        }
        /// <summary>
        /// Returns null for an unknown alias instead of throwing.
        /// </summary>
        public SoundEffectInstance this[string soundName]
        {
            get
            {
                if (soundBank.ContainsKey(soundName))
                {
                    return soundBank[soundName];
                }
                return null;
            }
        }
        /// <summary>
        /// Plays only while settingArray[0] is 0; unknown aliases are ignored.
        /// </summary>
        public static void PlaySound(string soundName)
        {
            if (MainPage.settingArray[0] == 0)
            {
                if (soundBank.ContainsKey(soundName))
                {
                    soundBank[soundName].Play(); 
                }
            }
        }
        /// <summary>
        /// Gated by the music setting, settingArray[1], even though the sound lives in the effect
        /// bank. IsLooped is assigned only when it differs from the wanted value.
        /// </summary>
        public static void PlayMusicAsEffect(string soundName,bool isLooped)
        {
            if (MainPage.settingArray[1] == 0)
            {
                if (soundBank.ContainsKey(soundName))
                {
                    if (soundBank[soundName].IsLooped != isLooped)
                    {
                        soundBank[soundName].IsLooped = isLooped;
                    }
                    soundBank[soundName].Play();
                }
            }
        }
        public static void PlaySound(string soundName, bool isLooped)
        {
            if (MainPage.settingArray[0] == 0)
            {
                if (soundBank.ContainsKey(soundName))
                {
                    if (soundBank[soundName].IsLooped != isLooped)
                    {
                        soundBank[soundName].IsLooped = isLooped;
                    }
                    soundBank[soundName].Play();
                }
            }
        }
        /// <summary>
        /// Returns false whenever effects are off, even if an instance is still sounding, and also
        /// for unknown aliases.
        /// </summary>
        public static bool IsSoundPlaying(string soundName)
        {
            if (MainPage.settingArray[0] == 0)
            {
                if (soundBank.ContainsKey(soundName))
                {
                    if (soundBank[soundName].State == SoundState.Playing)
                    {
                        return true;
                    }
                    return false; 
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Picks the first free voice among e, e1 and e2: with e and e1 busy, e2 plays. If all
        /// three are busy, it calls PlaySound on e again. A missing numbered alias counts as free,
        /// and PlaySound then does nothing with it.
        /// </summary>
        public static void PlayEffect(string effectName)
        {
            if (IsSoundPlaying(effectName))
            {
                if (IsSoundPlaying(effectName + "1"))
                {
                    if (IsSoundPlaying(effectName + "2"))
                    {
                        PlaySound(effectName);
                    }
                    else
                    {
                        PlaySound(effectName + "2");
                    }
                }
                else
                {
                    PlaySound(effectName + "1");
                }
            }
            else
            {
                PlaySound(effectName);
            }
        }
        /// <summary>
        /// Unlike the other overloads, this one does not check settingArray. The volume stays set
        /// on the instance for later plays.
        /// </summary>
        public static void PlaySound(string soundName, bool isLooped, float volume)
        {
            if (soundBank.ContainsKey(soundName))
            {
                if (soundBank[soundName].IsLooped != isLooped)
                {
                    soundBank[soundName].IsLooped = isLooped;
                }
                soundBank[soundName].Volume = volume;
                soundBank[soundName].Play();
            }
        }
        public static void StopSound(string soundName)
        {
            if (soundBank.ContainsKey(soundName))
            {
                soundBank[soundName].Stop();
            }
        }
        /// <summary>
        /// Stops every instance that is playing or paused and leaves stopped ones alone.
        /// </summary>
        public static void StopSounds()
        {
            foreach (SoundEffectInstance sound in soundBank.Values)
            {
                if (sound.State != SoundState.Stopped)
                {
                    sound.Stop();
                }
                
            }
        }
        /// <summary>
        /// Passing true resumes only paused instances; passing false pauses only playing ones.
        /// Pausing and then resuming therefore brings back exactly the sounds that were playing,
        /// while stopped ones stay silent.
        /// </summary>
        public static void PauseResumeSounds(bool resumeSounds)
        {
            SoundState playState = resumeSounds ? SoundState.Paused : SoundState.Playing;
            foreach (SoundEffectInstance sound in soundBank.Values)
            {
                if (sound.State == playState)
                {
                    if (resumeSounds)
                    {
                        sound.Resume();
                    }
                    else
                    {
                        sound.Pause();
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing if music is off, MediaPlayer is not under the game's control, or the alias
        /// is unknown. Any playing song is stopped first, then the new one starts at volume 0.7.
        /// Access and state exceptions from MediaPlayer are swallowed.
        /// </summary>
        public static void PlayMusic(string musicSoundName, bool isRepeat)
        {
            if (MainPage.settingArray[1] == 0)
            {
                if (!MediaPlayer.GameHasControl)
                {
                    return;
                }
                if (musicBank.ContainsKey(musicSoundName))
                {
                    if (MediaPlayer.State != MediaState.Stopped)
                    {
                        MediaPlayer.Stop();
                    }
                    try
                    {
                        MediaPlayer.Play(musicBank[musicSoundName]);
                        MediaPlayer.IsRepeating = isRepeat;
                        MediaPlayer.Volume = 0.7f;
                    }
                    catch (System.UnauthorizedAccessException)
                    {
                    }
                    catch (System.InvalidOperationException)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same music-setting and control checks as PlayMusic before setting
        /// MediaPlayer.Volume.
        /// </summary>
        public static void ChangeVolume(float volume_level)
        {
            if (MainPage.settingArray[1] == 0)
            {
                if (!MediaPlayer.GameHasControl)
                {
                    return;
                }
                try
                {
                    MediaPlayer.Volume = volume_level;
                }
                catch (System.UnauthorizedAccessException)
                {
                }
                catch (System.InvalidOperationException)
                {
                }
            }
        }
        /// <summary>
        /// Same as PlayMusic but leaves MediaPlayer.Volume unchanged.
        /// </summary>
        public static void PlayBackgroundMusic(string musicSoundName, bool isRepeat)
        {
            if (MainPage.settingArray[1] == 0)
            {
                if (!MediaPlayer.GameHasControl)
                {
                    return;
                }
                if (musicBank.ContainsKey(musicSoundName))
                {
                    if (MediaPlayer.State != MediaState.Stopped)
                    {
                        MediaPlayer.Stop();
                    }
                    try
                    {
                        MediaPlayer.Play(musicBank[musicSoundName]);
                        MediaPlayer.IsRepeating = isRepeat;
                    }
                    catch (System.UnauthorizedAccessException)
                    {
                    }
                    catch (System.InvalidOperationException)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Does not check the music setting, so it can stop a song after the player has switched
        /// music off.
        /// </summary>
        public static void StopMusic()
        {
            if (!MediaPlayer.GameHasControl)
            {
                return;
            }
            if (MediaPlayer.State != MediaState.Stopped)
            {
                MediaPlayer.Stop();
            }
        }
    }
}
