/*
 * Lets the user edit, save and load the settings of the shared Emitter.emitter from a WPF panel.
 * Each slider's ValueChanged handler writes its value straight to the emitter. Texture_Click
 * decodes an image file into the emitter's texture, and Save_Click writes the emitter's fields to
 * a binary .Particle file. Load_Click reads such a file back through ParticleManager and copies
 * each field to both the slider and the emitter. The textureName field links these: Texture_Click
 * and Load_Click set it, and Save_Click writes it so that a later load can find the texture again.
 */
using System.IO;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Engine;
using Engine.Core.Particles;
using Engine.Core.Properties;
using Engine.GameState;
using Microsoft.Xna.Framework.Graphics;
using DialogResult = System.Windows.Forms.DialogResult;
using RoutedEventArgs = System.Windows.RoutedEventArgs;

namespace Photon
{
    /// <summary>
    /// Interaction logic for Toolbar.xaml
    /// </summary>
    public partial class Toolbar : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The file path of the chosen texture, or the content key of the default logo until one is
        /// picked or loaded; Save writes it out.
        /// </summary>
        string textureName = "heliumLogo";
        public Toolbar()
        {

            InitializeComponent();
        }

        /// <summary>
        /// Lets the user pick an image and makes it the emitter's texture. Cancelling the dialog
        /// changes nothing, and a read or decode error is shown in a message box while the old
        /// texture stays.
        /// </summary>
        private void Texture_Click(object sender, RoutedEventArgs e)
        {
         
            Stream myStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.InitialDirectory = "c:\\";
            openFileDialog1.Filter = "Jpg files (*.jpg)|*.jpg|Tga Files (*.tga)|*.tga|Png Files (*.Png)|*.Png";
            // FilterIndex counts from one, so 2 preselects the Tga filter.
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        string strfilename = openFileDialog1.FileName;
                        // The image is decoded from the open stream onto the game's graphics
                        // device, so the device must already exist.
                        Texture2D texture = Texture2D.FromStream(EngineGame.CurrentGame.GraphicsDevice, myStream);
                        
                        Emitter.emitter.Texture = texture;
                        // The path is stored only once the texture is set, so a failed decode
                        // leaves the path of the texture in use to be saved.
                        textureName = strfilename;
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
                finally
                {
                    // The stream is closed whether or not the decode succeeded; myStream stays
                    // null if the chosen file could not be opened.
                    if (myStream != null)
                        myStream.Close();
                }
            }
        }

        /// <summary>
        /// Reads a .Particle file written by Save_Click and applies it to the sliders and the
        /// emitter. The file holds the emitter fields, then a short texture name, then the full
        /// texture path. The ReadString below expects the stream to be left at the path once the
        /// template has been read.
        /// </summary>
        private void Load_Click(object sender, RoutedEventArgs e)
        {
            Stream myStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.InitialDirectory = "c:\\";
            openFileDialog1.Filter = "Particle files (*.Particle)|*.Particle";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {

                        ParticleEmitterTemplate cParticle = ParticleManager.LoadEmitterTemplate(myStream);

                        ParticleEmitter emitter = Emitter.emitter;

                        // Each slider is set before its emitter field: setting a slider raises its
                        // ValueChanged handler, which writes the slider's value, clamped to its
                        // range, to the emitter; the field set after it keeps the loaded value.
                        EmitterLife.Value = cParticle.EmitterLife;
                        emitter.EmitterLife = cParticle.EmitterLife;

                        SpawnDirectionVar.Value = cParticle.SpawnDirectionVar;
                        emitter.SpawnDirectionVar = cParticle.SpawnDirectionVar;

                        SpawnRate.Value = cParticle.SpawnRate;
                        emitter.SpawnRate = cParticle.SpawnRate;

                        SpawnRateVar.Value = cParticle.SpawnRateVar;
                        emitter.SpawnRateVar = cParticle.SpawnRateVar;

                        SpawnSpeed.Value = cParticle.SpawnSpeed;
                        emitter.SpawnSpeed = cParticle.SpawnSpeed;

                        SpawnSpeedVar.Value = cParticle.SpawnSpeedVar;
                        emitter.SpawnSpeedVar = cParticle.SpawnSpeedVar;

                        SpawnRotation.Value = cParticle.SpawnRotation;
                        emitter.SpawnRotation = cParticle.SpawnRotation;

                        SpawnRotationVar.Value = cParticle.SpawnRotationVar;
                        emitter.SpawnRotationVar = cParticle.SpawnRotationVar;

                        // Acceleration and the colours have no slider.
                        emitter.Acceleration = cParticle.Acceleration;
                        emitter.ColorMin = cParticle.ColorMin;
                        emitter.ColorMax = cParticle.ColorMax;
                        // The alpha values have sliders and follow the same slider-then-field
                        // order.
                        SpawnAlpha.Value = cParticle.SpawnAlpha;
                        emitter.SpawnAlpha = cParticle.SpawnAlpha;
                        DeathAlpha.Value = cParticle.DeathAlpha;
                        emitter.DeathAlpha = cParticle.DeathAlpha;

                        LifeTime.Value = cParticle.Lifetime;
                        emitter.Lifetime = cParticle.Lifetime;

                        LifeTimeVar.Value = cParticle.LifetimeVar;
                        emitter.LifetimeVar = cParticle.LifetimeVar;

                        Scale.Value = cParticle.Scale;
                        emitter.Scale = cParticle.Scale;

                        ScaleVar.Value = cParticle.ScaleVar;
                        emitter.ScaleVar = cParticle.ScaleVar;

                        DeltaScale.Value = cParticle.DeltaScale;
                        emitter.DeltaScale = cParticle.DeltaScale;

                        // The reader shares the stream and continues where the template read
                        // stopped; the outer finally closes the stream.
                        BinaryReader br = new BinaryReader(myStream);
                        // Save_Click stored this through BinaryWriter.Write(string) as a
                        // length-prefixed string, which ReadString reads back.
                        string texturePath = br.ReadString();

                        try
                        {
                            // The short texture name is tried first as a content key. If that
                            // throws, the saved file path is opened from disk. Whichever sets the
                            // texture, the saved path becomes the one that Save writes.
                            emitter.Texture = ContentManager.Instance.GetObject<Texture2D>(cParticle.TextureName);
                            textureName = texturePath;
                        }
                        catch (Exception)
                        {
                            try
                            {
                                // FileMode.Open throws if the saved path no longer exists, for
                                // example after the image was moved. The inner catch then reports
                                // it, and the texture and textureName keep their previous values.
                                using (FileStream fs = new FileStream(texturePath, FileMode.Open))
                                    emitter.Texture = Texture2D.FromStream(EngineGame.CurrentGame.GraphicsDevice, fs);
                                textureName = texturePath;
                            }
                            catch (Exception ex)
                            {
                                // Only the texture fails here; the numeric fields and sliders set
                                // above keep their loaded values.
                                System.Windows.Forms.MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                            }
                        }
                        
                        
                    }

                }
                catch (Exception ex)
                {
                    // An error partway through the reads leaves the fields already assigned on the
                    // emitter and sliders, while the rest keep their old values.
                    System.Windows.Forms.MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
                finally
                {
                    if (myStream != null)
                        myStream.Close();
                }
            }
        }

        /// <summary>
        /// Writes the emitter's current settings to a .Particle file. The order of the writes is
        /// the file layout that LoadEmitterTemplate and Load_Click read back: EmitterLife through
        /// DeltaScale, then the short texture name, then the full path. Adding or moving a field
        /// means changing the reader to match.
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            Stream myStream = null;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.InitialDirectory = "c:\\";
            saveFileDialog1.Filter = "Particle files (*.Particle)|*.Particle";
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if ((myStream = saveFileDialog1.OpenFile()) != null)
                    {

                        // Values are read from the emitter, not the sliders, so settings that
                        // Load_Click applied outside a slider's range are saved as they are.
                        ParticleEmitter emitter = Emitter.emitter;
                        BinaryWriter writer = new BinaryWriter(myStream);

                        writer.Write(emitter.EmitterLife);

                        writer.Write(emitter.SpawnDirectionVar);

                        writer.Write(emitter.SpawnRate);
                        writer.Write(emitter.SpawnRateVar);
                        writer.Write(emitter.SpawnSpeed);
                        writer.Write(emitter.SpawnSpeedVar);
                        writer.Write(emitter.SpawnRotation);
                        writer.Write(emitter.SpawnRotationVar);

                        writer.Write(emitter.Acceleration);
                        writer.Write(emitter.ColorMin);
                        writer.Write(emitter.ColorMax);
                        writer.Write(emitter.SpawnAlpha);
                        writer.Write(emitter.DeathAlpha);

                        writer.Write(emitter.Lifetime);
                        writer.Write(emitter.LifetimeVar);
                        writer.Write(emitter.Scale);
                        writer.Write(emitter.ScaleVar);
                        writer.Write(emitter.DeltaScale);


                        var shortName = textureName;
                        // Only a path is cut down. For example, "C:\\fx\\spark.png" gives
                        // "spark": the cut starts after the last backslash and stops before the
                        // extension. A plain key such as "heliumLogo" is written as it is.
                        if(textureName.Contains('\\'))
                        {
                            // If no dot follows the last backslash, as in "C:\\my.dir\\spark",
                            // post is before pre and the length is negative. Substring then
                            // throws, and the catch below shows the error after the fields have
                            // already been written.
                            int pre = textureName.LastIndexOf('\\');
                            int post = textureName.LastIndexOf('.');
                            shortName = textureName.Substring(pre + 1, post - pre - 1);
                        }
                        // Load_Click first tries the short name as a content key; the full path
                        // that follows is its fallback from disk.
                        writer.Write(shortName);
                        writer.Write(textureName);

                        myStream.Flush();
                    }
                }
                catch (Exception ex)
                {
                    // A failure after some writes leaves a partial file on disk, because the
                    // stream was already open for writing.
                    System.Windows.Forms.MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
                finally
                {
                    if (myStream != null)
                        myStream.Close();
                }
            }
        }

        /// <summary>
        /// Like the other handlers, this one skips updates until a game state exists, while
        /// Emitter.emitter may still be null.
        /// </summary>
        private void EmitterLife_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (GameStateSystem.Instance.Count == 0)
                return;
            // The slider gives a double, which is narrowed to float; for example, 0.1 becomes the
            // nearest float value.
            Emitter.emitter.EmitterLife = (float)e.NewValue;
        }

        private void SpawnDirectionVar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (GameStateSystem.Instance.Count == 0)
                return;
            Emitter.emitter.SpawnDirectionVar = (float)e.NewValue;
        }

        private void SpawnRate_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (GameStateSystem.Instance.Count == 0)
                return;
            Emitter.emitter.SpawnRate = (float)e.NewValue;
        }

        private void SpawnRateVar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (GameStateSystem.Instance.Count == 0)
                return;
            Emitter.emitter.SpawnRateVar = (float)e.NewValue;
        }

        private void SpawnSpeed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (GameStateSystem.Instance.Count == 0)
                return;
            Emitter.emitter.SpawnSpeed = (float)e.NewValue;
        }

        private void SpawnSpeedVar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (GameStateSystem.Instance.Count == 0)
                return;
            Emitter.emitter.SpawnSpeedVar = (float)e.NewValue;
        }

        private void SpawnRotation_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (GameStateSystem.Instance.Count == 0)
                return;
            Emitter.emitter.SpawnRotation = (float)e.NewValue;
        }

        private void SpawnRotationVar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (GameStateSystem.Instance.Count == 0)
                return;
            Emitter.emitter.SpawnRotationVar = (float)e.NewValue;
        }

        private void LifeTime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (GameStateSystem.Instance.Count == 0)
                return;
            // The LifeTime slider drives the emitter's Lifetime field, which Load_Click sets from
            // the template's Lifetime.
            Emitter.emitter.Lifetime = (float)e.NewValue;
        }

        private void LifeTimeVar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (GameStateSystem.Instance.Count == 0)
                return;
            Emitter.emitter.LifetimeVar = (float)e.NewValue;
        }

        private void Scale_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (GameStateSystem.Instance.Count == 0)
                return;
            // Scale and ScaleVar are set independently; no handler adjusts one when the other
            // changes.
            Emitter.emitter.Scale = (float)e.NewValue;
        }

        private void ScaleVar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (GameStateSystem.Instance.Count == 0)
                return;
            Emitter.emitter.ScaleVar = (float)e.NewValue;
        }

        private void DeltaScale_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (GameStateSystem.Instance.Count == 0)
                return;
            Emitter.emitter.DeltaScale = (float)e.NewValue;
        }

        private void SpawnAlpha_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (GameStateSystem.Instance.Count == 0)
                return;
            // SpawnAlpha and DeathAlpha are passed through unchanged, so when they are set from a
            // slider, their range comes only from that slider's limits.
            Emitter.emitter.SpawnAlpha = (float)e.NewValue;
        }

        private void DeathAlpha_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (GameStateSystem.Instance.Count == 0)
                return;
            Emitter.emitter.DeathAlpha = (float)e.NewValue;
        }
        



    }
}
