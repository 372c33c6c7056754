/*
 * Starts the editor. Initialize places the static Toolbar control in a WPF host at the top-left of
 * the game window. LoadGameContent loads the textures and registers the preview state, and
 * FirstMenu sets a 1024 by 768 display, which the host's 768-pixel height matches.
 */
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using Engine;
using Engine.Core;
using Engine.Core.Particles;
using Engine.Core.Properties;
using Engine.GameState;
using Engine.UI;
using Engine.Util;
using Engine.Util.Color;
using Engine.Util.Debug;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = Microsoft.Xna.Framework.Vector3;



namespace Photon
{
    public class Game1 : EngineGame
    {
        protected override void Initialize()
        {
            var host = new System.Windows.Forms.Integration.ElementHost();

            host.Location = new System.Drawing.Point(0, 0);

            host.Name = "Toolbar";

            host.Size = new System.Drawing.Size(300, 768);

            host.Child = Toolbar;

            // Control.FromHandle gives the Windows Forms control behind the game window, so the
            // host and its toolbar sit inside that window.
            Control.FromHandle(Window.Handle).Controls.Add(host);

            base.Initialize();


        }



        protected override void LoadGameContent()
        {
            // This registers the logo under the short key heliumLogo, which Load_Click looks up
            // when a saved file names that texture.
            ContentManager.Instance.Load<Texture2D>("Content\\heliumLogo", "heliumLogo");

            ContentManager.Instance.Load<Texture2D>("Content\\heliumLogo");

            ContentManager.Instance.Load<Texture2D>("Content\\emitterPoint");


            // Game States.
            GameStateSystem.Instance.AddGameState(new PreviewState());

        }

        protected override BaseMenu FirstMenu()
        {
            SwitchToResolution(DisplayOrientation.Default, 1024, 768, false);
            return new UIBaseMenu();

        }
        public static Toolbar Toolbar = new Toolbar();
    }

}
