/*
 * Loads a fixed list of sound effects into a preallocated array, plays them by name, and plays or
 * stops background music through the shared MediaPlayer. LoadAll must run first, because it stores
 * the ContentManager that PlayMusic uses and sets nbrSFX, the count PlaySound searches. Both
 * volume fields hold 0–100 and are scaled to 0–1 at play time.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace ALLETIX
{
    struct XySoundEffect
    {
        public string name;
        public SoundEffect soundEffect;
        /// <summary>
        /// The name is set on every call, but the asset is loaded from Content/Audio only when this
        /// slot holds no sound yet.
        /// </summary>
        public void Load(ContentManager content, string Name)
        {
            name = Name;

            if (soundEffect == null)
                soundEffect = content.Load<SoundEffect>("Content/Audio/" + name);
        }
        public void Play(float vol)
        {
            if (soundEffect != null)
            {
                soundEffect.Play(vol, 0.0f, 0.0f);
            }
        }
    }

    public class XyAudio
    {
        const uint MAX_SFX = 100;

        /// <summary>
        /// The elements are structs, so a call like soundEffects[count].Load works on the array
        /// slot itself and the loaded sound stays in the array. Only the first nbrSFX slots are
        /// filled.
        /// </summary>
        XySoundEffect[] soundEffects = new XySoundEffect[MAX_SFX];
        public int nbrSFX = 0;


        public ContentManager content;
        public int sfxVolume = 100; //0-100
        public int musicVolume = 100; //0-100

        public XyAudio()
        {

        }

        /// <summary>
        /// Fills 30 slots from index 0 in the listed order, which is also PlaySound's search order.
        /// A missing asset makes content.Load throw before nbrSFX is updated.
        /// </summary>
        public void LoadAll(ContentManager Content)
        {
            content = Content;
            int count = 0;

            soundEffects[count].Load(content, "BlockHard"); count++;
            soundEffects[count].Load(content, "BlockLight"); count++;
            soundEffects[count].Load(content, "EnergySound"); count++;
            soundEffects[count].Load(content, "Fireball"); count++;
            soundEffects[count].Load(content, "flame"); count++;
            soundEffects[count].Load(content, "FlameUp"); count++;
            soundEffects[count].Load(content, "FullComplete"); count++;
            soundEffects[count].Load(content, "Hit1"); count++;
            soundEffects[count].Load(content, "Hit2"); count++;
            soundEffects[count].Load(content, "Hit3"); count++;
            soundEffects[count].Load(content, "Hit4"); count++;
            soundEffects[count].Load(content, "Hit5"); count++;
            soundEffects[count].Load(content, "Hit6"); count++;
            soundEffects[count].Load(content, "HitGuitar"); count++;
            soundEffects[count].Load(content, "HitHard"); count++;
            soundEffects[count].Load(content, "HitKO"); count++;
            soundEffects[count].Load(content, "HitLight"); count++;
            soundEffects[count].Load(content, "KickPunch1"); count++;
            soundEffects[count].Load(content, "KickPunch2"); count++;
            soundEffects[count].Load(content, "LongSpecial1"); count++;
            soundEffects[count].Load(content, "Metal"); count++;
            soundEffects[count].Load(content, "PartialComplete"); count++;
            soundEffects[count].Load(content, "QuickSpecial"); count++;
            soundEffects[count].Load(content, "Run"); count++;
            soundEffects[count].Load(content, "Scratch"); count++;
            soundEffects[count].Load(content, "Special1"); count++;
            soundEffects[count].Load(content, "Special3"); count++;
            soundEffects[count].Load(content, "WhirlWind"); count++;
            soundEffects[count].Load(content, "WhirlWindShort"); count++;
            soundEffects[count].Load(content, "BlockBreaker"); count++;

            nbrSFX = count;
        }


        /// <summary>
        /// Linear scan for an exact, case-sensitive name. It returns true on a match and false
        /// otherwise, including before LoadAll, while nbrSFX is still 0.
        /// </summary>
        public bool PlaySound(string sound)
        {
            for (int i = 0; i < nbrSFX; i++)
            {
                if (sound == soundEffects[i].name)
                {
                    // For example, sfxVolume 60 gives 60/100.0f = 0.6; dividing by a float keeps
                    // the result from truncating to 0.
                    soundEffects[i].Play(sfxVolume/100.0f);
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Stops the current track and sets the player volume before loading from Content/Music and
        /// starting the new song, which is returned to the caller.
        /// </summary>
        public Song PlayMusic(string songName)
        {
            MediaPlayer.Stop();
            MediaPlayer.Volume = musicVolume/100.0f;
            Song newSong = content.Load<Song>("Content/Music/" + songName);
            MediaPlayer.Play(newSong);
            return newSong;
        }

        public void StopMusic()
        {
            MediaPlayer.Stop();
        }

    }
}
