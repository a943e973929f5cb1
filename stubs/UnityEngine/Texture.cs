// Stand-in for Unity's Texture, Texture2D, RenderTexture, Graphics and Sprite (not the engine): RGBA pixels in memory, bottom row first.
using System;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum TextureFormat
    {
        ARGB32 = 5,
        RGBA32 = 4
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0
    }

    public class Texture : Object
    {
        internal readonly byte[] pixels;

        protected Texture(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }

        public int width { get; }
        public int height { get; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) : base(width, height)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : base(width, height)
        {
        }

        /// <summary>
        /// Copies the source rectangle of RenderTexture.active to (destX, destY) of this texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            var from = RenderTexture.active;
            int rowBytes = (int)source.width * 4;
            for (int row = 0; row < (int)source.height; row++)
            {
                Array.Copy(from.pixels, (((int)source.y + row) * from.width + (int)source.x) * 4, pixels, ((destY + row) * width + destX) * 4, rowBytes);
            }
        }

        // Pixels live in memory only: there is nothing to upload.
        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            int rowBytes = width * 4;
            var topFirst = new byte[pixels.Length];
            for (int row = 0; row < height; row++)
            {
                Array.Copy(pixels, row * rowBytes, topFirst, (height - 1 - row) * rowBytes, rowBytes);
            }
            using (var stream = new MemoryStream())
            {
                new ImageWriter().WritePng(topFirst, width, height, ColorComponents.RedGreenBlueAlpha, stream);
                return stream.ToArray();
            }
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : base(width, height)
        {
        }

        public static RenderTexture active { get; set; }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            return new RenderTexture(width, height, depthBuffer);
        }

        // The temporary texture is left to the garbage collector.
        public static void ReleaseTemporary(RenderTexture temp)
        {
        }
    }

    public static class Graphics
    {
        /// <summary>
        /// Copies source into dest, scaled to dest's size by nearest pixel.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest)
        {
            for (int y = 0; y < dest.height; y++)
            {
                for (int x = 0; x < dest.width; x++)
                {
                    Array.Copy(source.pixels, (y * source.height / dest.height * source.width + x * source.width / dest.width) * 4, dest.pixels, (y * dest.width + x) * 4, 4);
                }
            }
        }
    }

    public class Sprite : Object
    {
        public Sprite(Texture2D texture)
        {
            this.texture = texture;
            rect = new Rect(0, 0, texture.width, texture.height);
        }

        public Texture2D texture { get; }
        public Rect rect { get; }
    }
}
