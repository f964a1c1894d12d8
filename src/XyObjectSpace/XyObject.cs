using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ALLETIX;
using XyAnimSpace;

namespace XyObjectSpace
{
    /// <summary>
    /// A boned model: material groups, a skeleton with a box per bone, and the animation sets it
    /// plays. Fighters, arenas and projectiles are all objects. Files are read by XyObjectReader;
    /// device resources are made in initAll, so an object may be created before the device.
    /// </summary>
    public class XyObject
    {
        public const int SkinnedVertexSizeInBytes = 64;

        /// <summary>
        /// Layout of XyBoneVertex: point, normal, uv, four bone indices and four weights.
        /// </summary>
        public static readonly VertexElement[] SkinnedVertexElements = new VertexElement[]
            {
                new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0),
                new VertexElement(12, VertexElementFormat.Vector3, VertexElementUsage.Normal, 0),
                new VertexElement(24, VertexElementFormat.Vector2, VertexElementUsage.TextureCoordinate, 0),
                new VertexElement(32, VertexElementFormat.Vector4, VertexElementUsage.BlendIndices, 0),
                new VertexElement(48, VertexElementFormat.Vector4, VertexElementUsage.BlendWeight, 0)
            };

        public static readonly VertexElement[] BBXVertexElement = new VertexElement[]
            {
                new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0)
            };

        public XyAnimContainer animContainer = new XyAnimContainer();

        public XyBone[] boneArray;
        public int nbrBones;
        public XyMtrlGroup[] mtrlGroupArray;
        public int nbrGroups;
        public Matrix[] xBonesArray;
        public Matrix[] xBonesArrayBK;

        public XyPosOrient posOrient;
        public XyMatrix matrix = Matrix.Identity;
        public Vector3 scale = new Vector3(1, 1, 1);

        public XyBBX bodyBbxLocal;
        public XyBBX bodyBbxWorld;
        public XyBBX bodyBonesBbxWorld;

        public BasicEffect basicEffect;
        public bool lit = true;
        public float animSpeed = 1.0f;
        public float animFactor = 1.0f;
        public bool inPowerBreaker;
        public bool drawingToDepth;
        public bool updateMatrix = true;
        public bool isPlayer1;
        public bool useCurrentAnimFrame = true;
        public XyBoneAnimFrame currentAnimFrame;
        public Vector3 hitVector;
        public int nbrProjectileEmitted;

        /// <summary>
        /// An anim pack: V2 animation records back to back, read in the order the sets load.
        /// </summary>
        public byte[] animPack;
        public int curAnimPackPos;
        public byte[][] animBytes = new byte[XyAnimContainer.MaxNbrAnimSets][];
        public int curAnim;

        public void Load(string file)
        {
            new XyObjectReader().LoadSkinnedGeoFile(this, file);
        }

        public void LoadStatic(string file)
        {
            new XyObjectReader().LoadFileStatic(this, file);
        }

        public void LoadAnimSet(string file, int set, bool animFix)
        {
            new XyObjectReader().LoadAnimFile(this, file, set, animFix);
        }

        public void LoadAnimSet(string file, int set)
        {
            LoadAnimSet(file, set, false);
        }

        public void LoadAnimPack(string file)
        {
            animPack = File.ReadAllBytes(file);
            curAnimPackPos = 0;
        }

        /// <summary>
        /// Builds the index lists and, once the device exists, the buffers and textures; puts the
        /// skeleton in its bind pose.
        /// </summary>
        public void initAll()
        {
            for (int i = 0; i < nbrGroups; i++)
            {
                mtrlGroupArray[i].copyIndexList();
                if (Alletix.Instance.device != null)
                    mtrlGroupArray[i].initAll(Alletix.Instance.device, Alletix.Instance.content);
                else
                    mtrlGroupArray[i].copyBoneVerts();
                mtrlGroupArray[i].MtrlColor1 = new Vector4(1.0f);
                mtrlGroupArray[i].MtrlColor2 = new Vector4(1.0f);
            }
            if (Alletix.Instance.device != null && basicEffect == null)
                basicEffect = new BasicEffect(Alletix.Instance.device);
            if (boneArray != null)
            {
                buildMatsWithBoneData();
                applyOffsetMats();
            }
        }

        public XyBoneAnimKeySet GetCurrentSet()
        {
            return animContainer.animSets[animContainer.currentSet];
        }

        public int GetCurrentAnim()
        {
            return animContainer.currentSet;
        }

        /// <summary>
        /// The index of the bone with this name, or -1.
        /// </summary>
        public int GetBone(string name)
        {
            for (int i = 0; i < nbrBones; i++)
            {
                if (boneArray[i].name == name)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Starts set anim when the current set lets it in: a set with a negative interrupt count
        /// takes any set, one with zero none, and one with a list only the listed sets from
        /// interruptStart on. A looping set is not restarted by itself.
        /// </summary>
        public bool SetAnimation(int anim)
        {
            XyBoneAnimKeySet cur = GetCurrentSet();
            if (animContainer.animSets[anim] == null)
                return false;
            if (anim == animContainer.currentSet && cur.looping)
                return false;
            if (cur.interrupts.nbrInterruptAnims == 0)
                return false;
            if (cur.interrupts.nbrInterruptAnims > 0)
            {
                if (animContainer.time < cur.interrupts.interruptStart)
                    return false;
                if (Array.IndexOf(cur.interrupts.interrupAnims, anim, 0, cur.interrupts.nbrInterruptAnims) < 0)
                    return false;
            }
            StartSet(anim);
            return true;
        }

        void StartSet(int anim)
        {
            animContainer.previousSet = animContainer.currentSet;
            animContainer.currentSet = anim;
            animContainer.time = animContainer.animSets[anim].frameStart;
            animContainer.endDelay = 0.0f;
            animContainer.animSets[anim].posAnimTime = 0.0f;
            animContainer.animSets[anim].hitData.Reset();
            nbrProjectileEmitted = 0;
        }

        /// <summary>
        /// The bone that the attack hits with: part 0 or 1 of the current set's hit data.
        /// </summary>
        public int GetAttackPart(int part)
        {
            return part == 0 ? GetCurrentSet().hitData.AttackPart1 : GetCurrentSet().hitData.AttackPart2;
        }

        /// <summary>
        /// True while the current set is an attack inside its hit window.
        /// </summary>
        public bool IsAttacking()
        {
            XyBoneAnimKeySet set = GetCurrentSet();
            return set.IsAttack() && animContainer.time >= set.hitData.AttackStart && animContainer.time <= set.hitData.AttackEnd;
        }

        /// <summary>
        /// Tests the attacker's bone part against each of this object's bone boxes. Returns the
        /// first bone struck, or -1.
        /// </summary>
        public int checkCollision(XyObject attacker, int part)
        {
            if (part < 0 || part >= attacker.nbrBones || !attacker.boneArray[part].posOrient.wBbx.isActive)
                return -1;
            for (int i = 0; i < nbrBones; i++)
            {
                if (boneArray[i].posOrient.wBbx.isActive && boneArray[i].posOrient.wBbx.checkCollision(attacker.boneArray[part].posOrient.wBbx))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Turns the object about Y to face the point.
        /// </summary>
        public void setFacing(Vector3 target)
        {
            Vector3 d = target - posOrient.position;
            if (d.X != 0 || d.Z != 0)
                posOrient.eulerRot.Y = (float)Math.Atan2(d.X, d.Z);
        }

        /// <summary>
        /// Plays the current set one step on, moves the object by the set's motion vector (and by
        /// its hit vector while hit), and rebuilds its matrix and bones.
        /// </summary>
        public void updateAnimation(bool updateMovement)
        {
            if (animContainer.animSets[animContainer.currentSet] == null)
                return;
            bool newFrameSet = false;
            float t = animContainer.time;
            currentAnimFrame = animContainer.Update(this, true, animSpeed, ref newFrameSet, updateMovement);
            if (newFrameSet)
            {
                GetCurrentSet().hitData.Reset();
                nbrProjectileEmitted = 0;
            }
            XyBoneAnimKeySet set = GetCurrentSet();
            XyMatrix rot = new XyMatrix();
            rot.Build(posOrient.eulerRot);
            if (updateMovement)
            {
                float delta = Alletix.Instance.timings.actualDelta * animSpeed;
                if (t >= set.motionVectorStart && t <= set.motionVectorTimeEnd)
                    posOrient.position += rot.Rotate(set.motionVector) * delta;
                if (set.animType == XyAnimType.eHit)
                    posOrient.position += rot.Rotate(hitVector) * delta;
            }
            if (updateMatrix)
            {
                XyMatrix m = new XyMatrix();
                m.SetScale(scale);
                m.Multiply(rot);
                m.SetTrans(posOrient.position);
                matrix = m;
            }
            posOrient.worldMatrix = matrix;
            if (boneArray == null)
                return;
            if (useCurrentAnimFrame)
                buildMatsWithFrameData();
            else
                buildMatsWithBoneData();
            applyOffsetMats();
        }

        void buildBone(int i, Quaternion rot, Vector3 pos)
        {
            XyMatrix local = Matrix.CreateFromQuaternion(rot) * Matrix.CreateTranslation(pos);
            int p = boneArray[i].parent;
            if (p >= 0 && p < nbrBones && p != i)
                local.Multiply(boneArray[p].transformMatrix);
            boneArray[i].transformMatrix = local;
            XyMatrix combined = boneArray[i].inverseMatrix;
            combined.Multiply(local);
            boneArray[i].combinedMatrix = combined;
        }

        /// <summary>
        /// Poses the skeleton from the current animation frame.
        /// </summary>
        public void buildMatsWithFrameData()
        {
            XyBoneAnimKey[] keys = animContainer.currentFrame.keys;
            if (keys == null)
            {
                buildMatsWithBoneData();
                return;
            }
            for (int i = 0; i < nbrBones && i < keys.Length; i++)
                buildBone(i, keys[i].rot, keys[i].pos);
        }

        /// <summary>
        /// Poses the skeleton in the bind pose the model file gives.
        /// </summary>
        public void buildMatsWithBoneData()
        {
            for (int i = 0; i < nbrBones; i++)
                buildBone(i, boneArray[i].posOrient.quatRot, boneArray[i].posOrient.position);
        }

        /// <summary>
        /// Copies each bone's skinning matrix to the array the effect draws with.
        /// </summary>
        public void applyOffsetMats()
        {
            for (int i = 0; i < nbrBones; i++)
                xBonesArray[i] = boneArray[i].combinedMatrix;
        }

        public void storeBoneOffsetMats()
        {
            for (int i = 0; i < nbrBones; i++)
            {
                xBonesArrayBK[i] = xBonesArray[i];
                boneArray[i].transformMatrixBK = boneArray[i].transformMatrix;
                boneArray[i].combinedMatrixBK = boneArray[i].combinedMatrix;
            }
        }

        public void restoreBoneOffsetMats()
        {
            for (int i = 0; i < nbrBones; i++)
            {
                xBonesArray[i] = xBonesArrayBK[i];
                boneArray[i].transformMatrix = boneArray[i].transformMatrixBK;
                boneArray[i].combinedMatrix = boneArray[i].combinedMatrixBK;
            }
        }

        /// <summary>
        /// Moves each used bone box to where the posed bone and the object put it.
        /// </summary>
        public void updateBoneBBXs()
        {
            for (int i = 0; i < nbrBones; i++)
            {
                XyMatrix m = boneArray[i].combinedMatrix;
                m.Multiply(matrix);
                boneArray[i].posOrient.wBbx = boneArray[i].posOrient.bbx.transform(m);
            }
        }

        /// <summary>
        /// The box round all the bone boxes; for an object without bones, its local box moved to
        /// the world.
        /// </summary>
        public void updateBodyBBX()
        {
            bool any = false;
            bodyBonesBbxWorld.init();
            for (int i = 0; i < nbrBones; i++)
            {
                if (boneArray[i].posOrient.wBbx.isActive)
                {
                    bodyBonesBbxWorld.addBBX(boneArray[i].posOrient.wBbx);
                    any = true;
                }
            }
            bodyBonesBbxWorld.isActive = any;
            if (any)
            {
                bodyBbxWorld = bodyBonesBbxWorld;
            }
            else
            {
                bodyBbxLocal.isActive = true;
                bodyBbxWorld = bodyBbxLocal.transform(matrix);
            }
        }

        public void setGroupMtrlColor(string textureName, Vector4 color1, Vector4 color2)
        {
            for (int i = 0; i < nbrGroups; i++)
            {
                if (textureName == null || (mtrlGroupArray[i].textureName != null && mtrlGroupArray[i].textureName.Contains(textureName)))
                {
                    mtrlGroupArray[i].MtrlColor1 = color1;
                    mtrlGroupArray[i].MtrlColor2 = color2;
                }
            }
        }

        // A vertex without bone weights reads as wholly weighted to bone 1.
        static readonly Matrix[] UnskinnedBones = { Matrix.Identity, Matrix.Identity };

        static void SetParam(Effect effect, string name, Matrix value)
        {
            if (effect.Parameters[name] != null) effect.Parameters[name].SetValue(value);
        }

        static void SetParam(Effect effect, string name, Vector4 value)
        {
            if (effect.Parameters[name] != null) effect.Parameters[name].SetValue(value);
        }

        static void SetParam(Effect effect, string name, Texture2D value)
        {
            if (effect.Parameters[name] != null) effect.Parameters[name].SetValue(value);
        }

        /// <summary>
        /// Draws each material group with the effect: its World, View, Projection, Bones,
        /// MtrlColor and Texture are set here. Without an effect the object's BasicEffect draws
        /// it unskinned.
        /// </summary>
        public void drawObject(Effect effect, XyObjectDrawStyle style)
        {
            drawGroups(effect, matrix, null, null);
        }

        public void drawAsShadow(Effect effect, Matrix shadowMat, Vector4 shadowColor)
        {
            drawGroups(effect, (Matrix)matrix * shadowMat, shadowColor, null);
        }

        public void drawAsGlass2(Effect effect, Texture2D displacementMap)
        {
            drawGroups(effect, matrix, null, displacementMap);
        }

        void drawGroups(Effect effect, Matrix world, Vector4? color, Texture2D texture)
        {
            GraphicsDevice device = Alletix.Instance.device;
            if (device == null || mtrlGroupArray == null)
                return;
            Viewport vp = device.Viewport;
            Matrix view = Matrix.CreateLookAt(Alletix.Instance.graphics.eyePoint, Alletix.Instance.graphics.lookAt, Vector3.Up);
            Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(Alletix.Instance.graphics.fov),
                (float)vp.Width / (float)vp.Height, Alletix.Instance.graphics.near, Alletix.Instance.graphics.far);
            bool skinned = effect != null && boneArray != null && effect.Parameters["Bones"] != null;
            bool useVertexSkinning = Alletix.Instance.graphics.useVertexSkinning;
            Alletix.Instance.graphics.useVertexSkinning = skinned;
            if (effect == null)
            {
                effect = basicEffect;
                basicEffect.World = world;
                basicEffect.View = view;
                basicEffect.Projection = projection;
            }
            SetParam(effect, "World", world);
            SetParam(effect, "View", view);
            SetParam(effect, "Projection", projection);
            if (skinned)
                effect.Parameters["Bones"].SetValue(xBonesArray);
            else if (effect.Parameters["Bones"] != null)
                effect.Parameters["Bones"].SetValue(UnskinnedBones);
            for (int i = 0; i < nbrGroups; i++)
            {
                SetParam(effect, "MtrlColor", color ?? mtrlGroupArray[i].MtrlColor1);
                SetParam(effect, "Texture", texture ?? mtrlGroupArray[i].texture);
                foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                {
                    pass.Apply();
                    mtrlGroupArray[i].draw();
                }
            }
            Alletix.Instance.graphics.useVertexSkinning = useVertexSkinning;
        }

        public void drawBoneBBXs()
        {
            for (int i = 0; i < nbrBones; i++)
                boneArray[i].posOrient.wBbx.draw(basicEffect);
        }
    }
}
