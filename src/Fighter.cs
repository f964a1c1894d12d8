/*
 * Extends the base object with fighting logic: health, energy and stamina, AI block and update
 * timing, hit resolution, HUD bars, Super1 afterimage "echoes", weapon trails and hit-face
 * textures. Each frame, updateAll advances the animation through Update and copies the skeleton
 * onto the optional Head object. On contact, setHitResult picks the reaction animation and
 * setHitAnim applies it, subtracting damage and crediting the attacker. drawAll caps stats, swaps
 * textures, draws the body and records echoes, and drawEcho replays them through drawAtTime.
 * drawEcho and drawAtTime save and restore the shared animContainer.time, posOrient and material
 * colours they change.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XyAnimSpace;
using ALLETIX;
using XyObjectSpace;
using MelsaRo;

public class Fighter : XyObject
{
    public bool AIControlled;

    /// <summary>
    /// Its Level (0 to 10) sets how often GetAIBlockDecision blocks.
    /// </summary>
    public AIControl AIControl = new AIControl();

    /// <summary>
    /// Cleared when SetAnim starts a new animation, and by Update whenever the current set has no
    /// interrupt animations.
    /// </summary>
    public bool CurrentAttackLanded;

    /// <summary>
    /// A struct held in a field, so calls such as GameStats.Init() change this fighter's stats in
    /// place.
    /// </summary>
    public FighterGameStats GameStats;

    /// <summary>
    /// Only AttackTrail1 receives points and is drawn; AttackTrail2 is only cleared alongside it.
    /// </summary>
    public XyTrail AttackTrail1 = new XyTrail();

    public XyTrail AttackTrail2 = new XyTrail();

    /// <summary>
    /// Also the base colour of the echoes drawn by drawEcho, except during GroundRoll.
    /// </summary>
    public Vector4 AttackTrailColor;

    /// <summary>
    /// Drawn tinted as the panel behind each HUD and as the health and energy bars.
    /// </summary>
    public Texture2D HealthBK;

    /// <summary>
    /// Note1 marks one win and Note2 two wins beside the health panel.
    /// </summary>
    public Texture2D Note1;

    public Texture2D Note2;

    /// <summary>
    /// Fixed capacity of 50; only the first curNbrEchos entries hold valid echoes.
    /// </summary>
    public FighterEcho[] EchoStates = new FighterEcho[50];

    public float MtrlAlpha = 1f;

    /// <summary>
    /// A second object drawn with the body; updateAll and syncExtra keep its pose, scale and bones
    /// matching this fighter.
    /// </summary>
    public XyObject Head;

    /// <summary>
    /// A value of 10 makes UpdateFaceTexture swap every material's texture rather than only face
    /// materials.
    /// </summary>
    public int Style;

    public int AlterEgo;

    /// <summary>
    /// Trail end point in the attack bone's own space, used only when both trail-offset flags are
    /// set.
    /// </summary>
    public Vector3 AttackTrailOffset = new Vector3(0f, 0f, 4f);

    /// <summary>
    /// These three per-bone arrays are sized by InitExtents.
    /// </summary>
    public Vector3[] BoneExtents;

    public float[] MaxVertSquared;

    public int[] VertBounds;

    public int curNbrEchos;

    public bool UseAttackTrailOffset;

    /// <summary>
    /// Seconds of actualDelta that TimeForAIUpdate waits between AI updates.
    /// </summary>
    public float AIUpdateDelay = 1f;

    public float LastAIUpdate;

    public Texture2D FaceHit;

    public Texture2D BlockHit;

    public Texture2D Attacking;

    /// <summary>
    /// Counts hits taken in a row; updateAll resets it once the fighter leaves a hit animation or
    /// dies.
    /// </summary>
    public int hitComboCount;

    /// <summary>
    /// Game time of the last flagged online state send, used to limit sends to one per 0.1 seconds.
    /// </summary>
    public float timeOfLastOnlineUpdate;

    /// <summary>
    /// Damage taken is scaled by damageModifier times Handicap: with the defaults, 20 raw damage
    /// removes 10 health.
    /// </summary>
    public float damageModifier = 0.5f;

    public float Handicap = 1f;

    /// <summary>
    /// HealthTaken is damage this fighter dealt and HealthLost damage it received, both truncated
    /// to whole numbers per hit.
    /// </summary>
    public int HealthTaken;

    public int HealthLost;

    /// <summary>
    /// Incremented each time SetAnim starts a dance animation.
    /// </summary>
    public int FunkyPoints;

    public struct FighterGameStats
    {
        public float health;
        public float energy;
        public float stamina;

        /// <summary>
        /// Sets all three stats to the full value of 100, which RestoreHealth also uses as the cap.
        /// </summary>
        public void Init()
        {
            health = 100f;
            energy = 100f;
            stamina = 100f;
        }
    }

    /// <summary>
    /// time keeps the exact animation time to replay; timeFloored is its whole frame, used to avoid
    /// capturing the same frame twice.
    /// </summary>
    public struct FighterEcho
    {
        public float time;
        public int timeFloored;
        public XyPosOrient posOrient;
    }

    public enum XyBlockDecision : int
    {
        Block,
        NoBlock
    }

    public enum StandingAttacks : int
    {
        StandingAttackHighPunch1Level1 = 9,
        StandingAttackHighPunch2Level1 = 10,
        StandingAttackHighKick1HitLevel1 = 11,
        StandingAttackHighElbowLevel1 = 12,
        StandingAttackHighKneeLevel1 = 17
    }

    public enum CrouchingAttacks : int
    {
        CrouchingAttackLowKick1HitLevel1 = 13,
        CrouchingAttackLowKick2HitLevel1 = 14,
        CrouchingAttackLowFootscrapeHitLevel1 = 15,
        CrouchingAttackLowKick5HitLevel1 = 16
    }

    public enum Hits : int
    {
        HitBlockHighPunchLightLevel1 = 19,
        HitBlockHighKickLightLevel1 = 20,
        HitBlockHighMidPunchLightLevel1 = 22,
        HitBlockMidKickLightLevel1 = 23,
        HitHighPunchLightLevel1 = 25,
        HitHighKickLightLevel1 = 26,
        HitLowKickLightLevel1 = 27
    }

    /// <summary>
    /// The outcome returned by setHitResult; nothing means the hit was not registered.
    /// </summary>
    public enum hitResut : int
    {
        block,
        hit,
        nothing
    }

    /// <summary>
    /// Needs Alletix.Instance and its content manager ready, since the HUD and win-note textures
    /// load here.
    /// </summary>
    public Fighter()
    {
        GameStats.Init();
        HealthBK = Alletix.Instance.content.Load<Texture2D>("Content/UI/BKDoubleWide");
        Note1 = Alletix.Instance.content.Load<Texture2D>("Content/Particles/Note1");
        Note2 = Alletix.Instance.content.Load<Texture2D>("Content/Particles/Note2");
    }

    public XyBlockDecision GetAIBlockDecision()
    {
        Random rand = new Random();
        int randNumMax = 99000;
        // Hurdle rises linearly with AI level: level 0 gives 39600 and level 10 gives 99000, so
        // the AI blocks 40% of the time at level 0 and always at level 10.
        float hurdle = AIControl.Level / 10f * randNumMax * 0.6f + randNumMax * 0.4f;
        // Next(99000) yields 0 to 98999, and a roll equal to the hurdle still counts as a block.
        if (rand.Next(randNumMax) > hurdle)
        {
            return XyBlockDecision.NoBlock;
        }
        return XyBlockDecision.Block;
    }

    /// <summary>
    /// Returns true once the accumulated time exceeds the delay, then resets to 0 without adding
    /// that call's delta. With a delay of 1 and a steady delta of 0.4, calls reach 0.4, 0.8 and
    /// 1.2, and the fourth call returns true.
    /// </summary>
    public bool TimeForAIUpdate()
    {
        if (this.LastAIUpdate > this.AIUpdateDelay)
        {
            this.LastAIUpdate = 0f;
            return true;
        }
        this.LastAIUpdate += Alletix.Instance.timings.actualDelta;
        return false;
    }

    /// <summary>
    /// Players 0 to 3 get a fixed hue; any other index keeps default(Color), which is black. Alpha
    /// is then forced to 55 for every player, making the HUD panel translucent.
    /// </summary>
    public Color GetPlayerColor(int p)
    {
        Color result = default(Color);
        switch (p)
        {
            case 0:
                result = Color.Red;
                break;
            case 1:
                result = Color.Blue;
                break;
            case 2:
                result = Color.GreenYellow;
                break;
            case 3:
                result = Color.Pink;
                break;
        }
        result = new Color(result.R, result.G, result.B, (byte)55);
        return result;
    }

    /// <summary>
    /// Draws the HUD for player 0 or 1 only; other indices draw nothing. Bar widths scale with the
    /// stat: health 60 gives a 90-pixel bar out of 150. Negative health is clamped to 0 first so
    /// the width cannot go negative.
    /// </summary>
    public void DrawHealth(int player, Texture2D playerTex, int wins)
    {
        // Bar layout is centred on this anchor. Player 0 is drawn to its left and player 1 to its
        // right, each offset by sideOffset (230).
        Vector2 anchor = new Vector2(500f, 75f);
        float sideOffset = 230f;
        float barWidth = 150f;
        float barHeight = 25f;
        if (this.GameStats.health < 0f)
        {
            this.GameStats.health = 0f;
        }
        Vector2 healthSize = new Vector2(barWidth, barHeight);
        healthSize.X *= this.GameStats.health / 100f;
        Vector2 energySize = new Vector2(barWidth, barHeight);
        energySize.X *= this.GameStats.energy / 100f;
        Color color = new Color(0xFF, 0x37, 0x37, 0xFF);
        if (player == 0)
        {
            // Player 0's bars are right-aligned on x = 270. Subtracting the bar size from this
            // corner moves the left edge, so the bars shrink towards the screen centre.
            Vector2 barRight = anchor - new Vector2(sideOffset, 0f);
            barRight.Y += barHeight;
            
            Vector2 barPos = barRight - healthSize;
            Vector2 panelPos = anchor - new Vector2(sideOffset + 170f, 0f);
            Alletix.Instance.drawSprite(this.HealthBK, this.GetPlayerColor(player), panelPos - new Vector2(60f, 30f), new Vector2(250f, barHeight * 4), true, false);
            Alletix.Instance.drawSprite(playerTex, Color.White, panelPos - new Vector2(40f, 20f), new Vector2(40f, barHeight * 3), true, false);
            Alletix.Instance.drawSprite(this.HealthBK, color, barPos, healthSize, true, false);
            barPos = barRight - energySize;
            // The energy bar sits 1.3 bar heights (32.5 pixels) below the health bar. The same
            // offset is used for player 1.
            Alletix.Instance.drawSprite(this.HealthBK, Color.Orange, barPos + new Vector2(0f, barHeight * 1.3f), energySize, true, false);

            if (wins==2)
            {
                Alletix.Instance.drawSprite(this.Note2, Color.LightCyan, panelPos - new Vector2(40f, -barHeight * 3 + 8 ), new Vector2(50f, 50f), false, false);
            }
            else if(wins == 1)
            {
                Alletix.Instance.drawSprite(this.Note1, Color.LightCyan, panelPos - new Vector2(40f, -barHeight * 3 + 8), new Vector2(50f, 50f), false, false);
            }
        }
        else if (player == 1)
        {
            Vector2 barLeft = anchor + new Vector2(sideOffset, 0f);
            // Player 1's bars grow rightward from barLeft.

            if (wins == 2)
            {
                Alletix.Instance.drawSprite(this.Note2, Color.LightCyan, barLeft + new Vector2(170, barHeight*3+8), new Vector2(50f, 50f), false, false);
            }
            else if (wins == 1)
            {
                Alletix.Instance.drawSprite(this.Note1, Color.LightCyan, barLeft + new Vector2(170, barHeight * 3 + 8), new Vector2(50f, 50f), false, false);
            }

            // The win notes are drawn before the panel here, whereas player 0 draws them last.
            Alletix.Instance.drawSprite(this.HealthBK, this.GetPlayerColor(player), barLeft - new Vector2(20f, 30f), new Vector2(250f, barHeight * 4), true, false);
            Alletix.Instance.drawSprite(playerTex, Color.White, barLeft + new Vector2(170f, -20f), new Vector2(40f, barHeight * 3), true, false);
            Alletix.Instance.drawSprite(this.HealthBK, color, barLeft, healthSize, true, false);
            Alletix.Instance.drawSprite(this.HealthBK, Color.Orange, barLeft + new Vector2(0f, barHeight * 1.3f), energySize, true, false);
        }
    }

    /// <summary>
    /// nbrBones must already be set, so call this after the model is loaded.
    /// </summary>
    public void InitExtents()
    {
        this.BoneExtents = new Vector3[nbrBones];
        this.MaxVertSquared = new float[nbrBones];
        this.VertBounds = new int[nbrBones];
    }

    /// <summary>
    /// Row 4 of a bone's transform (m41 to m43) is its translation, giving the bone's model-space
    /// position; the object matrix then takes it to world space. AttackPart1 must be a valid bone
    /// index, and DrawAttackPartTrails checks it is not -1 first.
    /// </summary>
    public Vector3 GetAttackPart1Position()
    {
        int attackPart1 = GetCurrentSet().hitData.AttackPart1;
        Vector3 result = new Vector3(this.boneArray[attackPart1].transformMatrix.m41, this.boneArray[attackPart1].transformMatrix.m42, this.boneArray[attackPart1].transformMatrix.m43);
        result = this.matrix.Transform(result);
        return result;
    }

    /// <summary>
    /// Same translation-then-object-matrix path as GetAttackPart1Position, for any bone index b.
    /// </summary>
    public Vector3 GetBoneWorldPosition(int b)
    {
        Vector3 result = new Vector3(this.boneArray[b].transformMatrix.m41, this.boneArray[b].transformMatrix.m42, this.boneArray[b].transformMatrix.m43);
        result = matrix.Transform(result);
        return result;
    }

    /// <summary>
    /// DrawAttackPartTrails uses this when it applies the object matrix itself, after combining
    /// with another bone-space point.
    /// </summary>
    public Vector3 GetBoneLocalPosition(int b)//without object-world transits
    {
        Vector3 result = new Vector3(this.boneArray[b].transformMatrix.m41, this.boneArray[b].transformMatrix.m42, this.boneArray[b].transformMatrix.m43);
        return result;
    }

    public void resetGameStats()
    {
        this.GameStats.Init();
    }

    /// <summary>
    /// Also clamps negative health to 0 as a side effect. Exactly zero health counts as dead.
    /// </summary>
    public bool isAlive()
    {
        if (this.GameStats.health < 0f)
        {
            this.GameStats.health = 0f;
        }
        return this.GameStats.health > 0f;
    }

    /// <summary>
    /// The vertical position is adjusted from the outgoing animation's frame before currentSet
    /// changes, because the read depends on that frame. Positional animations take key 1's Y
    /// directly; others add key 1's offset from the rest pose in set 0, frame 0. The new set then
    /// starts at its frameStart. A power breaker forces full unblocked damage, and nothing deals 0.
    /// For example, 15 × 0.5 = 7.5 health is removed, and 7 is credited to both counters.
    /// </summary>
    public void setHitAnim(float attackerTime, int anim, ref XyHitData hitData, hitResut hitRes, Fighter attacker)
    {
        hitData.NbrHits++;
        hitData.LastHitTime = Alletix.Instance.GetTime();
        this.hitVector = hitData.HitVector;
        hitComboCount++;
        if (animContainer.animSets[animContainer.currentSet].usePosAnim)
        {
            posOrient.position.Y = animContainer.currentFrame.keys[1].pos.Y;
        }
        else
        {
            posOrient.position.Y += animContainer.currentFrame.keys[1].pos.Y - animContainer.animSets[0].frames[0].keys[1].pos.Y;
        }

        animContainer.currentSet = anim;
        animContainer.time = animContainer.animSets[animContainer.currentSet].frameStart;

        if (animContainer.animSets[anim].sound != null)
            Alletix.Instance.Audio.PlaySound(animContainer.animSets[anim].sound);

        float f = 0f;

        if (hitData.inPowerBreaker)
            hitRes = hitResut.hit;
        if (hitRes == hitResut.block)
        {
            f = hitData.DamageBlocked*(damageModifier * Handicap);
            GameStats.health -= f;
        }
        else if (hitRes == hitResut.hit)
        {
            f = hitData.DamageUnBlocked * (damageModifier * Handicap);
            GameStats.health -= f;
        }

        attacker.HealthTaken += (int)f;
        HealthLost += (int)f;

        inPowerBreaker = false;
    }

    /// <summary>
    /// A hit registers only while NbrHits is below MaxHits and HitDelay has passed since the last
    /// hit. For example, with a last hit at 1.0 and a delay of 0.2, game time must pass 1.2.
    /// hitData is passed by ref, so setHitAnim's counter updates land in the caller's copy.
    /// </summary>
    public hitResut setHitResult(Fighter attacker, ref XyHitData hitData, bool block)
    {
        if (hitData.NbrHits < hitData.MaxHits && hitData.LastHitTime + hitData.HitDelay < Alletix.Instance.GetTime())
        {
            this.setFacing(attacker.posOrient.position);

            if (hitData.inPowerBreaker)
                block = false;

            inPowerBreaker = false;
            // Blocking in the air still takes the unblocked air reaction and full damage. A
            // standing state that matches none of the three cases returns nothing, after facing
            // has changed and the power breaker has been cleared.
            if (block)
            {
                if (GetCurrentSet().standingState == XyAnimStandingState.eAir)
                {
                    this.setHitAnim(attacker.animContainer.time, hitData.ResultUnBlockedAir, ref hitData, hitResut.hit, attacker);
                    return hitResut.hit;
                }
                else
                {
                    if (GetCurrentSet().standingState == XyAnimStandingState.eStanding)
                    {
                        this.setHitAnim(attacker.animContainer.time, hitData.ResultBlockedStanding, ref hitData, hitResut.block, attacker);
                        return hitResut.block;
                    }
                    if (GetCurrentSet().standingState == XyAnimStandingState.eCrouching)
                    {
                        this.setHitAnim(attacker.animContainer.time, hitData.ResultBlockedCrouching, ref hitData, hitResut.block, attacker);
                        return hitResut.block;
                    }
                }
            }
            else
            {
                if (GetCurrentSet().standingState == XyAnimStandingState.eAir)
                {
                    this.setHitAnim(attacker.animContainer.time, hitData.ResultUnBlockedAir, ref hitData, hitResut.hit, attacker);
                    return hitResut.hit;
                }
                else
                {
                    if (GetCurrentSet().standingState == XyAnimStandingState.eStanding)
                    {
                        this.setHitAnim(attacker.animContainer.time, hitData.ResultUnBlockedStanding, ref hitData, hitResut.hit, attacker);
                        return hitResut.hit;
                    }
                    if (GetCurrentSet().standingState == XyAnimStandingState.eCrouching)
                    {
                        this.setHitAnim(attacker.animContainer.time, hitData.ResultUnBlockedCrouching, ref hitData, hitResut.hit, attacker);
                        return hitResut.hit;
                    }
                }
            }
        }
        return hitResut.nothing;

    }

    /// <summary>
    /// Copies frame, scale, position and rotation so Head renders in the same place and pose as the
    /// body.
    /// </summary>
    public void syncExtra()
    {
        if (this.Head != null)
        {
            this.Head.currentAnimFrame = this.currentAnimFrame;
            this.Head.scale = this.scale;
            this.Head.posOrient.position = this.posOrient.position;
            this.Head.posOrient.eulerRot = this.posOrient.eulerRot;
        }
    }

    /// <summary>
    /// Poses the skeleton at an arbitrary time, building matrices from bone or frame data as
    /// useCurrentAnimFrame selects. With vertex skinning the GPU deforms the mesh, so the per-group
    /// CPU update is skipped.
    /// </summary>
    public void interpAll(float time)
    {
        this.animContainer.time=(time);
        this.animContainer.interpFrame();
        if (!this.useCurrentAnimFrame)
            this.buildMatsWithBoneData();
        else
            this.buildMatsWithFrameData();
        this.applyOffsetMats();
        if (Alletix.Instance.graphics.useVertexSkinning)
            return;
        for (int index = 0; index < this.nbrGroups; ++index)
            this.mtrlGroupArray[index].update(this.boneArray);
    }

    /// <summary>
    /// The bone loop runs to this fighter's nbrBones, so Head must have at least as many bones and
    /// xBones entries.
    /// </summary>
    public void updateAll(bool updateMovement)
    {
        this.Update(updateMovement);
        if (GetCurrentSet().animType != XyAnimType.eHit || !this.isAlive())
            hitComboCount = 0;
        if (this.Head == null)
            return;
        this.syncExtra();
        XyMatrix xyMatrix = new XyMatrix();
        xyMatrix.SetScale(this.Head.scale);
        this.Head.matrix.Multiply(xyMatrix);

        for (int i = 0; i < this.nbrBones; i++)
        {
            this.Head.boneArray[i].combinedMatrix = this.boneArray[i].combinedMatrix;
            this.Head.xBonesArray[i] = this.xBonesArray[i];
        }
        if (Alletix.Instance.graphics.useVertexSkinning)
            return;
        for (int index = 0; index < this.nbrGroups; ++index)
            this.Head.mtrlGroupArray[index].update(this.Head.boneArray);
    }

    /// <summary>
    /// Only raises a send flag, at most once per 0.1 seconds of game time; isPlayer1 selects which
    /// player's flag is set.
    /// </summary>
    public void sendOnlineUpdate()
    {
        if (timeOfLastOnlineUpdate + 0.1f < Alletix.Instance.GetTime())
        {
            if (isPlayer1)
            {
                Alletix.Instance.sendPlayer1State = true;
            }
            else
            {
                Alletix.Instance.sendPlayer2State = true;
            }
            timeOfLastOnlineUpdate = Alletix.Instance.GetTime();
        }
    }

    /// <summary>
    /// RestoreHealth and UpdateFaceTexture run before drawing, so capped stats and swapped textures
    /// show in this frame. Echoes are captured only during Super1, and leaving it resets the count
    /// to 0.
    /// </summary>
    public void drawAll(Effect nEffect)
    {
        RestoreHealth();
        UpdateFaceTexture();

        if (Head != null)
            Head.drawObject(nEffect, XyObjectDrawStyle.eDrawNormal);
        drawObject(nEffect, XyObjectDrawStyle.eDrawNormal);

        if (IsCurSet(XyMoves.Super1))
        {
            float echoStep = 6f;
            int nbrEchos = curNbrEchos;
            if (IsCurSet(XyMoves.GroundRoll))
            {
                echoStep = 5f;
            }
            if (this.EchoStates.Length > nbrEchos)
            {
                // An echo is captured every echoStep whole frames, starting at 1. The timeFloored
                // check keeps each frame from being stored twice across draw calls.
                for (int i = 1; i < GetCurrentSet().nbrFrames - echoStep; i += (int)echoStep)
                {
                    bool alreadyStored = false;
                    for (int j = 0; j < this.curNbrEchos; j++)
                    {
                        if (this.EchoStates[j].timeFloored == (int)this.animContainer.time)
                        {
                            alreadyStored = true;
                            break;
                        }
                    }
                    if (!alreadyStored && (int)this.animContainer.time == i)
                    {
                        this.EchoStates[nbrEchos].time = this.animContainer.time;
                        this.EchoStates[nbrEchos].timeFloored = (int)this.animContainer.time;
                        this.EchoStates[nbrEchos].posOrient = this.posOrient;
                        // Pushing the echo 0.3 back along Z keeps it behind the live fighter.
                        this.EchoStates[nbrEchos].posOrient.position.Z -= 0.3f;
                        nbrEchos++;
                        Console.WriteLine("A Echo " + i + " Tm " + this.animContainer.time + " Pos " + this.posOrient.position.ToString());
                    }
                }
            }
            this.curNbrEchos = nbrEchos;
            return;
        }
        this.curNbrEchos = 0;
    }

    /// <summary>
    /// Offsets and pose are saved before the loop, because each drawAtTime rebuilds the skeleton at
    /// an echo's time. Echoes at or after the current time are skipped. They are drawn newest
    /// first, each fading by 0.17 in colour and 0.35 in alpha, clamped at 0, so alpha goes 0.5,
    /// 0.15, then 0. GroundRoll echoes stay white at half alpha.
    /// </summary>
    public void drawEcho(Effect nEffect)
    {
        this.storeBoneOffsetMats();
        var time = this.animContainer.time;
        XyPosOrient savedPosOrient = posOrient;
        Vector4 echoColor = AttackTrailColor;
        echoColor.W = 0.5f;
        bool fade = true;
        if (IsCurSet(XyMoves.GroundRoll))
        {
            fade = false;
            echoColor = new Vector4(1f, 1f, 1f, 0.5f);
        }
        for (int i = curNbrEchos - 1; i >= 0; i--)
        {
            if (time <= EchoStates[i].time)
                continue;
            posOrient = EchoStates[i].posOrient;
            drawAtTime(nEffect, EchoStates[i].time, echoColor);
            if (fade)
            {
                echoColor -= new Vector4(0.17f, 0.17f, 0.17f, 0.35f);
                echoColor.X = Math.Max(echoColor.X, 0.0f);
                echoColor.Y = Math.Max(echoColor.Y, 0.0f);
                echoColor.Z = Math.Max(echoColor.Z, 0.0f);
                echoColor.W = Math.Max(echoColor.W, 0.0f);
            }
        }
        this.animContainer.time = time;
        this.restoreBoneOffsetMats();
        this.posOrient = savedPosOrient;
    }

    /// <summary>
    /// Head first, then the body, both through the same shadow matrix and colour.
    /// </summary>
    public void drawAllAsShadow(Effect nEffect, Matrix shadowMat, Vector4 shadowColor)
    {
        if (this.Head != null)
            this.Head.drawAsShadow(nEffect, shadowMat, shadowColor);
        this.drawAsShadow(nEffect, shadowMat, shadowColor);
    }

    /// <summary>
    /// Refused while the fighter is above 0.1 in height, whatever the animation type. Energy must
    /// strictly exceed the cost, so 20 energy cannot start a move costing 20. Energy is spent only
    /// after SetAnimation succeeds, and then both trails are cleared so the new move starts a fresh
    /// streak.
    /// </summary>
    public bool SetAnim(int anim)
    {
        if (this.posOrient.position.Y > 0.1f && GetCurrentSet().animType == XyAnimType.eHit)
        {
            return false;
        }
        else if (this.posOrient.position.Y > 0.1f)
        {
            return false;
        }
        else if (GameStats.energy > animContainer.animSets[anim].energyCost && this.SetAnimation(anim))
        {
            this.GameStats.energy = this.GameStats.energy - this.animContainer.animSets[anim].energyCost;
            if (this.animContainer.animSets[anim].setSlowTimeAtStart)
            {
                Alletix.Instance.SetSlowTime(0.5f, 0.5f);
                Alletix.Instance.SetSuperMoveSlowTime();
                Alletix.Instance.Audio.PlaySound("Hit2");
            }
            this.AttackTrail1.Clear();
            this.AttackTrail2.Clear();

            this.CurrentAttackLanded = false;
            if (GetCurrentSet().animType == XyAnimType.eDance)
            {
                this.FunkyPoints++;
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    public void Update(bool updateMovement)
    {
        this.updateAnimation(updateMovement);
        if (GetCurrentSet().interrupts.nbrInterruptAnims <= 0)
        {
            this.CurrentAttackLanded = false;
        }
    }

    /// <summary>
    /// By default each step adds a one-unit vertical segment centred on the attack bone's world
    /// position. In offset mode, the segment runs from the bone's origin to AttackTrailOffset
    /// carried through the bone's combined matrix, and both ends go to world space. With addPoints
    /// false, the existing trail is redrawn without growing. Outside an attack, both trails are
    /// cleared.
    /// </summary>
    public void DrawAttackPartTrails(Effect nEffect, Texture2D tex, int type, bool addPoints)
    {
        if (GetCurrentSet().IsAttack() && GetCurrentSet().hitData.AttackPart1 != -1)
        {
            if (addPoints)
            {
                int b = GetCurrentSet().hitData.AttackPart1;
                Vector3 c1 = GetBoneWorldPosition(b);
                Vector3 c2 = c1 + new Vector3(0f, -0.5f, 0f);
                c1 += new Vector3(0f, 0.5f, 0f);
                if (UseAttackTrailOffset && GetCurrentSet().UseAttackTrailOffset)
                {
                    c1 = GetBoneLocalPosition(b);
                    c2 = AttackTrailOffset;
                    c2 = boneArray[b].combinedMatrix.Transform(c2);
                    c1 = matrix.Transform(c1);
                    c2 = matrix.Transform(c2);
                }
                AttackTrail1.AddPoints(c1, c2, AttackTrailColor);
                AttackTrail1.Draw(nEffect, tex, type, AttackTrailColor, true);
            }
            else
            {
                AttackTrail1.Draw(nEffect, tex, type, AttackTrailColor, false);
            }
        }
        else
        {
            AttackTrail1.Clear();
            AttackTrail2.Clear();
        }
    }

    /// <summary>
    /// Runs on every drawAll. Health is only capped here, never raised.
    /// </summary>
    public void RestoreHealth()
    {
        // The dance regains energy at one unit per unit of actualDelta. Both stats are then capped
        // at 100.
        if (IsCurSet(XyMoves.Dance1))
        {
            this.GameStats.energy = this.GameStats.energy + Alletix.Instance.timings.actualDelta * 1f;
        }
        if (this.GameStats.energy > 100f)
        {
            this.GameStats.energy = 100f;
        }
        if (this.GameStats.health > 100f)
        {
            this.GameStats.health = 100f;
        }
    }

    /// <summary>
    /// Draws the body only, without Head or echoes.
    /// </summary>
    public void draw(Effect effect)
    {
        drawObject(effect, XyObjectDrawStyle.eDrawNormal);
    }

    /// <summary>
    /// Poses the whole skeleton at the given time, tints every material group with newColor and
    /// draws through the shadow path with an identity matrix. It then restores the animation time
    /// and material colours. Bone matrices stay posed at that time, so drawEcho restores the offset
    /// matrices once its loop ends.
    /// </summary>
    public void drawAtTime(Effect effect, float time, Vector4 newColor)
    {
        float savedTime = this.animContainer.time;
        Vector4 mtrlColor = this.mtrlGroupArray[0].MtrlColor1;
        this.interpAll(time);
        for (int i = 0; i < this.mtrlGroupArray.Length; i++)
        {
            this.mtrlGroupArray[i].MtrlColor1 = newColor;
        }
        this.drawAllAsShadow(effect, Matrix.Identity, newColor);
        this.animContainer.time = savedTime;
        for (int j = 0; j < this.mtrlGroupArray.Length; j++)
        {
            this.mtrlGroupArray[j].MtrlColor1 = mtrlColor;
        }
    }

    public bool IsCurSet(XyMoves move)
    {
        return this.animContainer.currentSet == (int)move;
    }

    /// <summary>
    /// Does nothing unless a FaceHit texture is set. texture2 caches each material's original
    /// texture the first time it is seen, so it can be restored. Outside style 10, only materials
    /// whose texture name contains "Face" swap, and only during hit animations. Style 10 swaps
    /// every material to a hit, block or attacking texture by animation type.
    /// </summary>
    public void UpdateFaceTexture()
    {
        if (this.FaceHit == null)
            return;
        if (Style != 10)
        {
            for (int i = 0; i < this.mtrlGroupArray.Length; i++)
            {
                if (this.mtrlGroupArray[i].textureName.Contains("Face"))
                {
                    if (this.mtrlGroupArray[i].texture2 == null)
                    {
                        this.mtrlGroupArray[i].texture2 = this.mtrlGroupArray[i].texture;
                    }
                    if (this.animContainer.animSets[this.animContainer.currentSet].animType == XyAnimType.eHit)
                    {
                        this.mtrlGroupArray[i].texture = this.FaceHit;
                    }
                    else
                    {
                        this.mtrlGroupArray[i].texture = this.mtrlGroupArray[i].texture2;
                    }
                }
            }
            return;
        }
        for (int j = 0; j < this.mtrlGroupArray.Length; j++)
        {
            if (this.mtrlGroupArray[j].texture2 == null)
            {
                this.mtrlGroupArray[j].texture2 = this.mtrlGroupArray[j].texture;
            }
            if (this.animContainer.animSets[this.animContainer.currentSet].animType == XyAnimType.eHit)
            {
                this.mtrlGroupArray[j].texture = this.FaceHit;
            }
            else if (this.animContainer.animSets[this.animContainer.currentSet].animType == XyAnimType.eBlock)
            {
                this.mtrlGroupArray[j].texture = this.BlockHit;
            }
            else if (this.animContainer.animSets[this.animContainer.currentSet].animType == XyAnimType.eAttackHigh || this.animContainer.animSets[this.animContainer.currentSet].animType == XyAnimType.eAttackAir || this.animContainer.animSets[this.animContainer.currentSet].animType == XyAnimType.eAttackLow)
            {
                this.mtrlGroupArray[j].texture = this.Attacking;
            }
            else
            {
                mtrlGroupArray[j].texture = mtrlGroupArray[j].texture2;
            }
        }
    }
}
