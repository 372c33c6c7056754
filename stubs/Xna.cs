// Stand-in for the XNA Framework 4.0, which is not served for .NET Framework: only the members that
// the editor calls. Nothing is drawn; Game runs a plain Windows Forms window.
using System;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.Xna.Framework
{
    public struct Vector2
    {
    }

    public struct Vector3
    {
        public static readonly Vector3 Zero = new Vector3(0, 0, 0);
        public float X, Y, Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public struct Color
    {
        public static readonly Color Black = new Color(0, 0, 0, 255);
        public static readonly Color White = new Color(255, 255, 255, 255);
        public byte R, G, B, A;

        public Color(byte r, byte g, byte b, byte a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }
    }

    public struct Point
    {
        public int X, Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public enum DisplayOrientation
    {
        Default
    }

    public class GameWindow
    {
        internal Form Form = new Form();

        public IntPtr Handle
        {
            get { return Form.Handle; }
        }
    }

    public class Game : IDisposable
    {
        public GameWindow Window { get; private set; }
        public Graphics.GraphicsDevice GraphicsDevice { get; private set; }

        protected virtual void Initialize()
        {
        }

        /// <summary>
        /// Opens the window, lets the game initialize into it, then runs it until it is closed.
        /// </summary>
        public void Run()
        {
            Window = new GameWindow();
            GraphicsDevice = new Graphics.GraphicsDevice();
            Initialize();
            Application.Run(Window.Form);
        }

        public void Dispose()
        {
            Window.Form.Dispose();
        }
    }
}

namespace Microsoft.Xna.Framework.Graphics
{
    public class GraphicsDevice
    {
    }

    public class Texture2D
    {
        public int Width { get; private set; }
        public int Height { get; private set; }

        /// <summary>
        /// Decodes an image file; throws when the data is not an image.
        /// </summary>
        public static Texture2D FromStream(GraphicsDevice graphicsDevice, Stream stream)
        {
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(stream))
                return new Texture2D { Width = bitmap.Width, Height = bitmap.Height };
        }
    }
}

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>Keeps this namespace, which the editor imports and calls nothing from.</summary>
    internal static class NamespaceMarker
    {
    }
}
