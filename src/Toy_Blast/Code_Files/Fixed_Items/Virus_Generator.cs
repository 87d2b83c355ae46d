using Microsoft.Xna.Framework.Graphics;
using Toy_Blast;
using Toy_Blast.Code_Files.Fixed_Items;

namespace Panda_Farm_Rescue.Toy_Blast_Mode.Fixed_Items
{
    /// <summary>
    /// The igloo with its spider: it sits in GamePlay._listOfIce, so the web spreads from it
    /// like ice, and no hit clears it.
    /// </summary>
    class Virus_Generator : FixedGrid
    {
        /// <summary>
        /// The spider, one animation shared by every generator of the level; the first one made
        /// creates and advances it. ReInitialize sets it back to null.
        /// </summary>
        public static Xml_Animation _animation;
        private bool is_owner;

        public Virus_Generator(int _row, int _col) : base(_row, _col, "Fixed_Igloo")
        {
            if (_animation == null)
            {
                _animation = new Xml_Animation(_row, _col, "effects_ladybugEffect_", true, false);
                is_owner = true;
            }
        }

        protected override bool Hit(string _color)
        {
            return false;
        }

        public override void Update(int index)
        {
            if (is_owner)
                _animation.Update();
        }

        public override void DrawUpperLayer(SpriteBatch spriteBatch)
        {
            _animation.Draw(spriteBatch, 0f, position, 0.5f * GamePlay.Instance.scale_for_orientation);
        }
    }
}
