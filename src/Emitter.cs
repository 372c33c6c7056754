/*
 * Builds the editor's particle source. The constructor creates a ParticleEmitter with default
 * settings and stores it in the static emitter field. It then wraps that emitter in an object with
 * a position, a marker sprite and a particle component. The toolbar edits and saves whatever the
 * static field holds, so each new instance replaces the emitter it works on.
 */
using Engine;
using Engine.Core;
using Engine.Core.Particles;
using Engine.Core.Properties;
using Engine.GameState;
using Engine.Util.Color;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Photon
{
    public class Emitter : BaseObjectStreamingHelper<Emitter>
    {
        private Placeable placeable;
        private ParticleEmitterComponent particleEmitter;
        public static ParticleEmitter emitter;
        public static bool created = false;
       
        public Emitter()
            : base(true)
        {
             // These defaults appear before any file is loaded; the sliders are not updated to
             // match them. The texture key must match the one-argument Load in Game1.
             emitter = new ParticleEmitter(-1, Vector3.Zero, -90, 20, 2, 1, 40, 10,
                0, 0.1f, Vector3.Zero, Color.Black, Color.White, 1, 0, 10,
               0.1f, 0.5f, 0.1f, 0.01f, ContentManager.Instance.GetObject<Texture2D>("Content\\heliumLogo"));


            placeable = new Placeable();
            AddComponent(placeable);

            Drawable2D spriteComponent = new Drawable2D();
            AddComponent(spriteComponent);

            spriteComponent.SetupAnimation(ContentManager.Instance.GetObject<Texture2D>("Content\\emitterPoint"),
                "default");
            spriteComponent.PlayAnimation("default");

            particleEmitter = new ParticleEmitterComponent();
            // The component is set up with the same emitter object that the static field holds.
            particleEmitter.SetupParticleEmitter(emitter);
            AddComponent(particleEmitter);
            placeable.Set2DPosition(new Point(200, 0));
            // Set last, once every component has been added.
            created = true;
        }
    }
}
