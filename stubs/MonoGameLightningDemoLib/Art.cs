// Stands in for the lightning library's Art: nothing in the game uses what it would load, so it loads nothing.
using Microsoft.Xna.Framework.Content;

namespace MonoGameLightningDemoLib
{
    public static class Art
    {
        public static void Load(ContentManager content)
        {
        }
    }
}
