using Microsoft.Xna.Framework;

namespace Halloweenies360.GameDebugTools
{
    /// <summary>
    /// Starts the debug tools: one DebugManager, added to the game's components.
    /// </summary>
    public static class DebugSystem
    {
        public static void Initialize(Game game, string debugFont)
        {
            game.Components.Add(new DebugManager(game, debugFont));
        }
    }
}
