/*
 * Keeps a list of grid points for a jam jar at a starting cell. The constructor adds the point
 * (_row, _col) once, then once more for each element_per_col, so the list ends up holding
 * element_per_col + 1 copies of that same point.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Toy_Blast.Code_Files
{
    class JamJar : Shared.StaticThing
    {
        int _start_row;
        int _start_col;
        int element_per_row_column;
        List<Point> _listOfPoints = new List<Point>();
        public JamJar(int _row, int _col, int element_per_row, int element_per_col)
        {
            _listOfPoints.Add(new Point(_row, _col));
            for (int i = 0; i < element_per_col; i++)
            {
                _listOfPoints.Add(new Point(_row, _col));
            }
            for (int i = 0; i < element_per_row; i++)
            {
            }
        }
    }
}
