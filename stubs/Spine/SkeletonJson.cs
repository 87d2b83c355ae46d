// Stands in for the Spine runtime's skeleton data and JSON reader: keeps only each animation's name and duration.
using System;
using System.IO;
using System.Text.Json;
using Microsoft.Xna.Framework;

namespace Spine
{
    public class ExposedList<T>
    {
        public T[] Items = new T[0];
        public int Count;

        public void Add(T item)
        {
            // Items is always exactly Count long here, growing by one per Add; Spine's ExposedList
            // keeps spare room, so its Items can be longer than Count.
            Array.Resize(ref Items, Count + 1);
            Items[Count++] = item;
        }
    }

    public class Animation
    {
        public string Name { get; private set; }
        public float Duration { get; private set; }

        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }
    }

    public class SkeletonData
    {
        public ExposedList<Animation> Animations = new ExposedList<Animation>();

        public Animation FindAnimation(string name)
        {
            for (int i = 0; i < Animations.Count; i++)
                if (Animations.Items[i].Name == name)
                    return Animations.Items[i];
            return null;
        }
    }

    public class SkeletonJson
    {
        // Scales positions; this stand-in keeps none.
        public float Scale { get; set; } = 1;

        // Attachments are not read, so the atlas is not needed.
        public SkeletonJson(Atlas atlas)
        {
        }

        public SkeletonData ReadSkeletonData(string path)
        {
            SkeletonData data = new SkeletonData();
            // The path is taken under Assets/, unlike Spine, which opens the given path as is.
            using (Stream stream = TitleContainer.OpenStream(Path.Combine(Atlas.Root, path)))
            using (JsonDocument doc = JsonDocument.Parse(stream))
            {
                JsonElement animations;
                if (doc.RootElement.TryGetProperty("animations", out animations))
                    foreach (JsonProperty animation in animations.EnumerateObject())
                        data.Animations.Add(new Animation(animation.Name, LastTime(animation.Value)));
            }
            return data;
        }

        // The duration is the latest keyframe time found anywhere inside the animation.
        private static float LastTime(JsonElement e)
        {
            float last = 0;
            if (e.ValueKind == JsonValueKind.Object)
            {
                foreach (JsonProperty p in e.EnumerateObject())
                {
                    if (p.Name == "time" && p.Value.ValueKind == JsonValueKind.Number)
                        last = Math.Max(last, p.Value.GetSingle());
                    else
                        last = Math.Max(last, LastTime(p.Value));
                }
            }
            else if (e.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement item in e.EnumerateArray())
                    last = Math.Max(last, LastTime(item));
            }
            return last;
        }
    }
}
