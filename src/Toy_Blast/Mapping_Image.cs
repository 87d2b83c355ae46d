namespace Toy_Blast
{
    /// <summary>
    /// One entry of GamePlay._image_mapping_data. A struct, because GamePlay reuses one
    /// _image_data value for every entry it adds.
    /// </summary>
    public struct Mapping_Image
    {
        public string image_name;
        public int texture_index;
        public float scale;
    }
}
