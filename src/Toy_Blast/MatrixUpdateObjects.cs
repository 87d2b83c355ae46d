namespace Toy_Blast
{
    /// <summary>
    /// A board change that runs after the pieces have landed; Rearrange_finish waits until every
    /// one in GamePlay._listOfMatrixUpdation can be removed.
    /// </summary>
    class MatrixUpdateObjects
    {
        public bool can_remove;

        public void Update()
        {
            can_remove = true;
        }
    }
}
