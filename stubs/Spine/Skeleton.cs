// Stands in for the Spine runtime's Skeleton: holds its data, root position and flip; it has no bones to pose.
namespace Spine
{
    public class Skeleton
    {
        public SkeletonData Data { get; private set; }
        public float X { get; set; }
        public float Y { get; set; }
        public bool FlipX { get; set; }

        public Skeleton(SkeletonData data)
        {
            Data = data;
        }

        public void UpdateWorldTransform()
        {
        }
    }
}
