using Toy_Blast;
using Toy_Blast.Code_Files.Fixed_Items;

namespace Panda_Farm_Rescue.Toy_Blast_Mode.Fixed_Items
{
    /// <summary>
    /// Sends a toast to the "Toast" goal on every hit. A coloured toaster (Fixed_Toaster1..6)
    /// takes hits only from a match of its colour or a blast.
    /// </summary>
    class Toaster : FixedGrid
    {
        private string toast_color;

        public Toaster(int _row, int _col, string _matrix_value) : base(_row, _col, _matrix_value)
        {
            char last = _matrix_value[_matrix_value.Length - 1];
            toast_color = char.IsDigit(last) ? last.ToString() : "";
        }

        protected override bool Hit(string _color)
        {
            if (toast_color != "" && _color != "" && _color != toast_color)
                return false;
            int collect_index = -1;
            if (GamePlay.Instance.ResourcesToCollect("Toast", out collect_index))
            {
                GamePlay.Instance._listOfCollect.Add(new Collect(position, collect_index, 13, "Toast", GamePlay.Instance._image_mapping_data["Toast"].scale));
            }
            return true;
        }
    }
}
