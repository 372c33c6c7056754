/*
 * Tests that adding a PreviewState, which GameStateSystem initializes on adding, sets
 * Emitter.emitter with the heliumLogo texture.
 */
using Engine;
using Engine.GameState;
using Microsoft.Xna.Framework.Graphics;
using Photon;
using Xunit;

namespace Photon.Tests
{
    public class PreviewTests
    {
        [Fact]
        public void PreviewStateCreatesTheEmitterWithTheLoadedLogo()
        {
            // The keys that Emitter asks for, loaded as Game1.LoadGameContent loads them.
            Texture2D logo = ContentManager.Instance.Load<Texture2D>("Content\\heliumLogo");
            ContentManager.Instance.Load<Texture2D>("Content\\emitterPoint");

            GameStateSystem.Instance.AddGameState(new PreviewState());

            Assert.Equal(1, GameStateSystem.Instance.Count);
            Assert.NotNull(Emitter.emitter);
            // Each Load call decodes a new Texture2D, so Same passes only if the emitter holds the
            // very object stored under that key.
            Assert.Same(logo, Emitter.emitter.Texture);
        }
    }
}
