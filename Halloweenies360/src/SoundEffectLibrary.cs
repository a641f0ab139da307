// This class holds all the sound effects in a division named SoundEffectLibrary


using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Net; 
using Microsoft.Xna.Framework.GamerServices;


namespace Halloweenies360
{
    public class SoundEffectLibrary
    {
        public Game1 mainGame;
        // Define a ContentManager "SoundEffectContent" in which we are going to load all of our sounds;
        public ContentManager SoundEffectContent;

        // Define out Library of SoundEffects;
        public SoundEffect hit;
        public SoundEffect weaponPickup;
        public SoundEffect candyPickup;
        public SoundEffect weaponSwap;
        public SoundEffect death;
        public SoundEffect shoot;
        public SoundEffect shootpaint;
        public SoundEffect shootrocket;
        public SoundEffect eDeath;
        public SoundEffect eHit;
        public SoundEffect boss;
        public SoundEffect doorbell;
        
        public SoundEffectLibrary(Game1 g)
        {
            mainGame = g;
            // A separate ContentManager sharing the game's service provider, so these sounds can
            // be unloaded without touching assets loaded through mainGame.Content.
            SoundEffectContent = new ContentManager(mainGame.Content.ServiceProvider);
            // SoundEffects are loaded from the SoundFX directory under Content;
            SoundEffectContent.RootDirectory = "Content";
        }
        
        /// <summary>
        /// Must run before any sound is played; until then every field here is null.
        /// </summary>
        public void LoadSoundEffects()
        {
            // Load from the SoundFX folder all the sound files, the directory it's also set in the Game content sheeth;
            hit = SoundEffectContent.Load<SoundEffect>("SoundFX/grunt");
            candyPickup = SoundEffectContent.Load<SoundEffect>("SoundFX/pickup_object");
            weaponSwap = SoundEffectContent.Load<SoundEffect>("SoundFX/pickup_coin");
            death = SoundEffectContent.Load<SoundEffect>("SoundFX/male_scream_loud");
            shoot = SoundEffectContent.Load<SoundEffect>("SoundFX/bow");
            shootpaint = SoundEffectContent.Load<SoundEffect>("SoundFX/paintball_shoot");
            shootrocket = SoundEffectContent.Load<SoundEffect>("SoundFX/rocket_woosh");
            boss = SoundEffectContent.Load<SoundEffect>("SoundFX/demon_laugh");
            eDeath = SoundEffectContent.Load<SoundEffect>("SoundFX/zombie_grunt");
            eHit = SoundEffectContent.Load<SoundEffect>("SoundFX/creepy_voice_teh");
            doorbell = SoundEffectContent.Load<SoundEffect>("SoundFX/doorbell");
        }
        //the sound is played with sound.Play(); sound is the name of the sound effect avaible in the list;
    }
}
