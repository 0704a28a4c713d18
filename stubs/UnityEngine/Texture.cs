// Stand-in for the Unity engine's textures: a Texture2D holds RGB pixels; ReadPixels reads the
// screen, which is blank (black) here, and EncodeToJPG writes a real JPEG of them through the
// StbImageWriteSharp package.
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3
    }

    public class Texture : Object
    {
    }

    /// <summary>A texture a camera renders into; blank here.</summary>
    public class RenderTexture : Texture
    {
        /// <summary>The texture that is read and rendered into now; null for the screen.</summary>
        public static RenderTexture active;

        public static RenderTexture GetTemporary(int width, int height)
        {
            return new RenderTexture { name = "RenderTexture " + width + "x" + height };
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            temp.m_destroyed = true;
        }
    }

    public class Texture2D : Texture
    {
        readonly int m_width;
        readonly int m_height;
        readonly byte[] m_pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            m_width = width;
            m_height = height;
            m_pixels = new byte[width * height * 3];
        }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            for (int i = 0; i < m_pixels.Length; i++)
            {
                m_pixels[i] = 0;
            }
        }

        public byte[] EncodeToJPG()
        {
            MemoryStream stream = new MemoryStream();
            new ImageWriter().WriteJpg(m_pixels, m_width, m_height, ColorComponents.RedGreenBlue, stream, 75);
            return stream.ToArray();
        }

        public void Compress(bool highQuality)
        {
        }

        public void Apply()
        {
        }
    }
}
