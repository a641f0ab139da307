/*
 * Static values shared across the game: the save device, and the names used for the options file
 * and the save container.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Halloweenies360Library;

namespace Halloweenies360
{
    public class Global
    {
        public static EasyStorage.IAsyncSaveDevice SaveDevice;
       
        public Global()
        {

        }
        public static string fileName_options = "YourGame_Options";
        public static string containerName = "Halloweenies_Save"; 
    }
}
