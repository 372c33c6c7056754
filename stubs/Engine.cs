// Stand-in for the maker's own engine, which is not to be had: only the members that the editor
// calls. The renderer is not rebuilt, so objects, components and the camera only keep what they are
// given; content loading, .Particle reading and the game-state list do their work for real.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Engine.Core;
using Engine.Core.Particles;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Engine
{
    public abstract class EngineGame : Game
    {
        public static EngineGame CurrentGame { get; private set; }

        protected EngineGame()
        {
            CurrentGame = this;
        }

        protected override void Initialize()
        {
            FirstMenu();
            LoadGameContent();
        }

        protected abstract void LoadGameContent();

        protected abstract BaseMenu FirstMenu();

        protected void SwitchToResolution(DisplayOrientation orientation, int width, int height, bool fullScreen)
        {
            Window.Form.ClientSize = new System.Drawing.Size(width, height);
        }
    }

    public class BaseMenu
    {
    }

    public class ContentManager
    {
        public static readonly ContentManager Instance = new ContentManager();
        private readonly Dictionary<string, object> objects = new Dictionary<string, object>();

        public T Load<T>(string path)
        {
            return Load<T>(path, path);
        }

        /// <summary>
        /// Decodes the image path + ".png", relative to the program's folder, and keeps it under key.
        /// </summary>
        public T Load<T>(string path, string key)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                path.Replace('\\', Path.DirectorySeparatorChar) + ".png");
            using (FileStream stream = File.OpenRead(file))
                objects[key] = Texture2D.FromStream(CurrentGraphicsDevice(), stream);
            return GetObject<T>(key);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a key that nothing was loaded under.
        /// </summary>
        public T GetObject<T>(string key)
        {
            return (T)objects[key];
        }

        private static GraphicsDevice CurrentGraphicsDevice()
        {
            return EngineGame.CurrentGame == null ? null : EngineGame.CurrentGame.GraphicsDevice;
        }
    }

    /// <summary>
    /// The .Particle file's form of a Vector3 (X, Y, Z) and of a Color (R, G, B, A).
    /// </summary>
    public static class BinaryExtensions
    {
        public static void Write(this BinaryWriter writer, Vector3 value)
        {
            writer.Write(value.X);
            writer.Write(value.Y);
            writer.Write(value.Z);
        }

        public static void Write(this BinaryWriter writer, Color value)
        {
            writer.Write(new[] { value.R, value.G, value.B, value.A });
        }

        public static Vector3 ReadVector3(this BinaryReader reader)
        {
            return new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        }

        public static Color ReadColor(this BinaryReader reader)
        {
            return new Color(reader.ReadByte(), reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
        }
    }
}

namespace Engine.UI
{
    public class UIBaseMenu : BaseMenu
    {
    }
}

namespace Engine.Core
{
    public class BaseObject
    {
        private readonly List<object> components = new List<object>();

        public void AddComponent(object component)
        {
            components.Add(component);
        }
    }

    public class BaseObjectStreamingHelper<T> : BaseObject
    {
        /// <summary>
        /// What the flag tells the engine is not known from the editor; the stand-in ignores it.
        /// </summary>
        public BaseObjectStreamingHelper(bool flag)
        {
        }
    }

    public class Camera
    {
        public Point Center { get; private set; }

        public void CenterOn(ref Point center)
        {
            Center = center;
        }
    }

    public class CameraManager
    {
        public static readonly CameraManager Instance = new CameraManager();
        public readonly Camera Current = new Camera();
    }
}

namespace Engine.Core.Properties
{
    public class Placeable
    {
        public Point Position { get; private set; }

        public void Set2DPosition(Point position)
        {
            Position = position;
        }
    }

    public class Drawable2D
    {
        private readonly Dictionary<string, Texture2D> animations = new Dictionary<string, Texture2D>();

        public Texture2D Playing { get; private set; }

        public void SetupAnimation(Texture2D texture, string name)
        {
            animations[name] = texture;
        }

        public void PlayAnimation(string name)
        {
            Playing = animations[name];
        }
    }

    public class ParticleEmitterComponent
    {
        public ParticleEmitter Emitter { get; private set; }

        public void SetupParticleEmitter(ParticleEmitter emitter)
        {
            Emitter = emitter;
        }
    }
}

namespace Engine.Core.Particles
{
    public class ParticleEmitter
    {
        public float EmitterLife { get; set; }
        public float SpawnDirectionVar { get; set; }
        public float SpawnRate { get; set; }
        public float SpawnRateVar { get; set; }
        public float SpawnSpeed { get; set; }
        public float SpawnSpeedVar { get; set; }
        public float SpawnRotation { get; set; }
        public float SpawnRotationVar { get; set; }
        public Vector3 Acceleration { get; set; }
        public Color ColorMin { get; set; }
        public Color ColorMax { get; set; }
        public float SpawnAlpha { get; set; }
        public float DeathAlpha { get; set; }
        public float Lifetime { get; set; }
        public float LifetimeVar { get; set; }
        public float Scale { get; set; }
        public float ScaleVar { get; set; }
        public float DeltaScale { get; set; }
        public Texture2D Texture { get; set; }

        /// <summary>
        /// Position and spawnDirection are taken but not kept: nothing in the editor reads them.
        /// </summary>
        public ParticleEmitter(float emitterLife, Vector3 position, float spawnDirection, float spawnDirectionVar,
            float spawnRate, float spawnRateVar, float spawnSpeed, float spawnSpeedVar, float spawnRotation,
            float spawnRotationVar, Vector3 acceleration, Color colorMin, Color colorMax, float spawnAlpha,
            float deathAlpha, float lifetime, float lifetimeVar, float scale, float scaleVar, float deltaScale,
            Texture2D texture)
        {
            EmitterLife = emitterLife;
            SpawnDirectionVar = spawnDirectionVar;
            SpawnRate = spawnRate;
            SpawnRateVar = spawnRateVar;
            SpawnSpeed = spawnSpeed;
            SpawnSpeedVar = spawnSpeedVar;
            SpawnRotation = spawnRotation;
            SpawnRotationVar = spawnRotationVar;
            Acceleration = acceleration;
            ColorMin = colorMin;
            ColorMax = colorMax;
            SpawnAlpha = spawnAlpha;
            DeathAlpha = deathAlpha;
            Lifetime = lifetime;
            LifetimeVar = lifetimeVar;
            Scale = scale;
            ScaleVar = scaleVar;
            DeltaScale = deltaScale;
            Texture = texture;
        }
    }

    /// <summary>
    /// The fields of a .Particle file, in the order that the file holds them.
    /// </summary>
    public class ParticleEmitterTemplate
    {
        public float EmitterLife, SpawnDirectionVar, SpawnRate, SpawnRateVar, SpawnSpeed, SpawnSpeedVar,
            SpawnRotation, SpawnRotationVar;
        public Vector3 Acceleration;
        public Color ColorMin, ColorMax;
        public float SpawnAlpha, DeathAlpha, Lifetime, LifetimeVar, Scale, ScaleVar, DeltaScale;
        public string TextureName;
    }

    public static class ParticleManager
    {
        /// <summary>
        /// Reads a .Particle file up to and including the short texture name, and leaves the stream
        /// open just after it.
        /// </summary>
        public static ParticleEmitterTemplate LoadEmitterTemplate(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream, Encoding.UTF8, true);
            return new ParticleEmitterTemplate
            {
                EmitterLife = reader.ReadSingle(),
                SpawnDirectionVar = reader.ReadSingle(),
                SpawnRate = reader.ReadSingle(),
                SpawnRateVar = reader.ReadSingle(),
                SpawnSpeed = reader.ReadSingle(),
                SpawnSpeedVar = reader.ReadSingle(),
                SpawnRotation = reader.ReadSingle(),
                SpawnRotationVar = reader.ReadSingle(),
                Acceleration = reader.ReadVector3(),
                ColorMin = reader.ReadColor(),
                ColorMax = reader.ReadColor(),
                SpawnAlpha = reader.ReadSingle(),
                DeathAlpha = reader.ReadSingle(),
                Lifetime = reader.ReadSingle(),
                LifetimeVar = reader.ReadSingle(),
                Scale = reader.ReadSingle(),
                ScaleVar = reader.ReadSingle(),
                DeltaScale = reader.ReadSingle(),
                TextureName = reader.ReadString()
            };
        }
    }
}

namespace Engine.GameState
{
    public class PrimaryGameState
    {
        protected List<BaseObject> objectList;

        public virtual void Initialize()
        {
        }
    }

    public class GameStateSystem
    {
        public static readonly GameStateSystem Instance = new GameStateSystem();
        private readonly List<PrimaryGameState> states = new List<PrimaryGameState>();

        public int Count
        {
            get { return states.Count; }
        }

        /// <summary>
        /// Initializes the state, then counts it.
        /// </summary>
        public void AddGameState(PrimaryGameState state)
        {
            state.Initialize();
            states.Add(state);
        }
    }
}

namespace Engine.Util
{
    /// <summary>Keeps this namespace, which the editor imports and calls nothing from.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Engine.Util.Color
{
    /// <summary>Keeps this namespace, which the editor imports and calls nothing from.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Engine.Util.Debug
{
    /// <summary>Keeps this namespace, which the editor imports and calls nothing from.</summary>
    internal static class NamespaceMarker
    {
    }
}
