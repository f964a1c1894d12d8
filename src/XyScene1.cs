/*
 * Loads one of nine backdrop scenes into a single XyObject, advances its animation and draws it.
 * LoadScene records the choice in SceneFile, then loads the model and animation set for that
 * scene. Every case applies the same fixed settings: animation speed 0.55, unlit, unit scale and
 * position at the origin. Update should advance the animation each frame before Draw renders the
 * object with the given effect and draw style. Update, Draw and DrawShadows all return true, and
 * DrawShadows draws nothing.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using ALLETIX;


using System.Xml.Serialization;
using XyObjectSpace;
using MelsaRo;



public class XyScene1
{


    /// <summary>
    /// Every scene loads into this one instance, so LoadScene reloads the same object rather than
    /// creating a new one.
    /// </summary>
    public XyObject mScene = new XyObject();

    /// <summary>
    /// Starts as BallCourt, but nothing is loaded until LoadScene is called; the field only records
    /// the last request.
    /// </summary>
    public XyGameScenes SceneFile = XyGameScenes.BallCourt;
    /// <summary>
    /// A value matched by no case still updates SceneFile but loads nothing, which leaves mScene as
    /// it was. Each case pairs a model file with the animation set of the same name.
    /// </summary>
    public void LoadScene(XyGameScenes sc)
    {
        SceneFile = sc;
        switch (sc)
        {
            case XyGameScenes.Slabtown:
                mScene.Load("Content/Skinned/DocksBoned/DocksBonedCO.xso");
                mScene.LoadAnimSet("Content/Anims/DocksBonedCO.xas", 0, true);
                // These settings are repeated in each case, so changing one scene's speed,
                // lighting, scale or position means editing only that case.
                mScene.animSpeed = 0.55f;
                mScene.lit = false;
                mScene.scale = new Vector3(1, 1, 1);
                mScene.posOrient.position = new Vector3(0, 0, 0);
                break;
            case XyGameScenes.Oakdale:
                mScene.Load("Content/Skinned/ForrestSceneBoned/ForrestSceneBoned.xso");
                mScene.LoadAnimSet("Content/Anims/ForrestSceneBoned.xas", 0, true);
                mScene.animSpeed = 0.55f;
                mScene.lit = false;
                mScene.scale = new Vector3(1, 1, 1);
                mScene.posOrient.position = new Vector3(0, 0, 0);
                break;
            case XyGameScenes.CityCenter:
                mScene.Load("Content/Skinned/CityCenter/CityCenter.xso");
                mScene.LoadAnimSet("Content/Anims/CityCenter.xas", 0, true);
                mScene.animSpeed = 0.55f;
                mScene.lit = false;
                mScene.scale = new Vector3(1, 1, 1);
                mScene.posOrient.position = new Vector3(0, 0, 0);
                break;
            case XyGameScenes.BallCourt:
                mScene.Load("Content/Skinned/BallCourt/BallCourt.xso");
                mScene.LoadAnimSet("Content/Anims/BallCourt.xas", 0, true);
                mScene.animSpeed = 0.55f;
                mScene.lit = false;
                mScene.scale = new Vector3(1, 1, 1);
                mScene.posOrient.position = new Vector3(0, 0, 0);
                break;
            case XyGameScenes.Ellenwood:
                mScene.Load("Content/Skinned/Ellenwood/Ellenwood.xso");
                mScene.LoadAnimSet("Content/Anims/Ellenwood.xas", 0, true);
                mScene.animSpeed = 0.55f;
                mScene.lit = false;
                mScene.scale = new Vector3(1, 1, 1);
                mScene.posOrient.position = new Vector3(0, 0, 0);
                break;
            case XyGameScenes.CityPark:
                mScene.Load("Content/Skinned/CityPark/CityPark.xso");
                mScene.LoadAnimSet("Content/Anims/CityPark.xas", 0, true);
                mScene.animSpeed = 0.55f;
                mScene.lit = false;
                mScene.scale = new Vector3(1, 1, 1);
                mScene.posOrient.position = new Vector3(0, 0, 0);
                break;
            case XyGameScenes.PurpleMountain:
                mScene.Load("Content/Skinned/PurpleMountain/PurpleMountain.xso");
                mScene.LoadAnimSet("Content/Anims/PurpleMountain.xas", 0, true);
                mScene.animSpeed = 0.55f;
                mScene.lit = false;
                mScene.scale = new Vector3(1, 1, 1);
                mScene.posOrient.position = new Vector3(0, 0, 0);
                break;
            case XyGameScenes.GoldenGate:
                mScene.Load("Content/Skinned/GoldenGate/GoldenGate.xso");
                mScene.LoadAnimSet("Content/Anims/GoldenGate.xas", 0, true);
                mScene.animSpeed = 0.55f;
                mScene.lit = false;
                mScene.scale = new Vector3(1, 1, 1);
                mScene.posOrient.position = new Vector3(0, 0, 0);
                break;
            case XyGameScenes.Cinema6:
                mScene.Load("Content/Skinned/Cinema6/Cinema6.xso");
                mScene.LoadAnimSet("Content/Anims/Cinema6.xas", 0, true);
                mScene.animSpeed = 0.55f;
                mScene.lit = false;
                mScene.scale = new Vector3(1, 1, 1);
                mScene.posOrient.position = new Vector3(0, 0, 0);
                break;
        }
    }
    /// <summary>
    /// Returns true unconditionally; the result carries no status.
    /// </summary>
    public bool Update()
    {
        mScene.updateAnimation(true);
        return true;
    }





    /// <summary>
    /// Passes the effect and draw style straight to the object's draw and always returns true.
    /// </summary>
    public bool Draw(Effect effect, XyObjectDrawStyle DrawToCenter)
    {

        mScene.drawObject(effect, DrawToCenter);
        return true;
    }
    /// <summary>
    /// Draws nothing; the effect argument is ignored.
    /// </summary>
    public bool DrawShadows(Effect effect)
    {
        return true;
    }

}
