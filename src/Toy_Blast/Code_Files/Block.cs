namespace Toy_Blast.Code_Files
{
    /// <summary>
    /// A board cell in GamePlay._listOfMatchedBlock; attaching_object tags the blast that owns it.
    /// </summary>
    class Block
    {
        public int Row, Col;
        public string attaching_object;
        // Hit already, e.g. by a big bomb that empties the matched list, so its rocket passes it by.
        public bool is_deleted;

        public Block(int row, int col, string attaching_object)
        {
            Row = row;
            Col = col;
            this.attaching_object = attaching_object;
        }

        /// <summary>
        /// A rocket, bomb or hammer hit on (row, col); is_merge only takes the piece away.
        /// </summary>
        public void DeleteBlockFromList(int row, int col, bool is_merge)
        {
            is_deleted = true;
            GamePlay.Instance.DeleteBlockFromList(row, col, -1, true, is_merge);
        }

        /// <summary>
        /// The colour-cube pair (all blast) takes one queued cell a frame.
        /// </summary>
        public void Update(int index)
        {
            DeleteBlockFromList(Row, Col, false);
            GamePlay.Instance._listOfMatchedBlock.RemoveAt(index);
        }
    }
}
