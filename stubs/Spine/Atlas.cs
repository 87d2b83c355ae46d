// Stands in for the Spine runtime's texture atlas: reads the page names of a libGDX text atlas and loads each page.
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Spine
{
    public interface TextureLoader
    {
        Texture2D Load(string path);
    }

    public class XnaTextureLoader : TextureLoader
    {
        private readonly GraphicsDevice device;

        public XnaTextureLoader(GraphicsDevice device)
        {
            this.device = device;
        }

        public Texture2D Load(string path)
        {
            using (Stream stream = TitleContainer.OpenStream(path))
                return Texture2D.FromStream(device, stream);
        }
    }

    public class Atlas
    {
        // Spine files live with the other Android assets, in Assets/ beside the program.
        internal const string Root = "Assets";

        private readonly List<Texture2D> pages = new List<Texture2D>();

        public Atlas(string path, TextureLoader textureLoader)
        {
            path = Path.Combine(Root, path);
            string dir = Path.GetDirectoryName(path);
            using (StreamReader reader = new StreamReader(TitleContainer.OpenStream(path)))
            {
                // A page name is the first line after a blank line (or at the start); the lines
                // after it are page settings and regions.
                bool pageNext = true;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0)
                        pageNext = true;
                    else if (pageNext)
                    {
                        pages.Add(textureLoader.Load(Path.Combine(dir, line)));
                        pageNext = false;
                    }
                }
            }
        }
    }
}
