/*
 * Sets up the preview. Initialize centres the camera on the origin, then adds one Emitter to the
 * object list before the base setup runs, which fills the static emitter that the toolbar edits.
 */
using System.Collections.Generic;
using Engine;
using Engine.Core;
using Engine.Core.Properties;
using Engine.GameState;
using Engine.Util.Color;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Photon
{
    public class PreviewState : PrimaryGameState
    {
        public PreviewState()
        {
            objectList = new List<BaseObject>();
        }

        public override void Initialize()
        {
            Point center = new Point(0, 0);
            CameraManager.Instance.Current.CenterOn(ref center);

            Emitter emitter = new Emitter();
            objectList.Add(emitter);

            base.Initialize();
        }
    }
}
