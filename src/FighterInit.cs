/*
 * Builds a fighter for a chosen character and drives the per-frame special and AI updates shared
 * by all characters. InitFighter stores the character in fighter.Style, loads its pack and model,
 * runs that character's Anims, Specials, AITendencies and ActionData steps, then applies shared
 * passes that overwrite per-character values on the slots they name: interrupts, block and motion
 * tuning, attack end times, next-set links and frame doubling. UpdateSpecial and UpdateAI later
 * read fighter.Style and the animation container these steps filled. Jack's slot, special and AI
 * setup follows, addressing slots through XyFighterAnims names.
 */
using System;
using MelsaRo;
using XyAnimSpace;
using XyObjectSpace;
using Microsoft.Xna.Framework.Graphics;
using ALLETIX;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics.PackedVector;

public partial class FighterInit
{

    /// <summary>
    /// Each later step writes over fields an earlier one set, so the order matters: for Jack,
    /// InitJack_Anims gives e_Set_RunForward 1.5 and InitBlocks later replaces it with 2. If ft
    /// matches no case, no model or character data is loaded, yet the shared passes still run on
    /// whatever the container holds.
    /// </summary>
    public void InitFighter(Fighter fighter, XyGameFighters ft)
    {



        // Style keeps the enum as an int, and the pack path comes from the enum's name once cast
        // back: XyGameFighters.Klyde gives "Content/Klyde.xpack".
        fighter.Style = (int)ft;
        fighter.LoadAnimPack("Content/" + (XyGameFighters)fighter.Style + ".xpack");

        switch ((XyGameFighters)fighter.Style)
        {
            // Mad reuses Max's four init steps and differs in its model and in also loading
            // BlockHit and Attacking textures, which no other case sets.
            case XyGameFighters.Mad:
                fighter.Load("Content/Skinned/Mad/Mad.xso");
                fighter.FaceHit = Alletix.Instance.content.Load<Texture2D>("Content/Skinned/Mad/Green");
                fighter.BlockHit = Alletix.Instance.content.Load<Texture2D>("Content/Skinned/Mad/Blue");
                fighter.Attacking = Alletix.Instance.content.Load<Texture2D>("Content/Skinned/Mad/Red");

                InitMax_Anims(fighter);
                InitMax_Specials(fighter);
                InitMax_AITendencies(fighter);
                InitMax_ActionData(fighter);

                break;

            case XyGameFighters.Max:

                fighter.Load("Content/Skinned/Max_2/Max.xso");
                fighter.FaceHit = Alletix.Instance.content.Load<Texture2D>("Content/Skinned/Max_2/Face2");

                InitMax_Anims(fighter);
                InitMax_Specials(fighter);
                InitMax_AITendencies(fighter);
                InitMax_ActionData(fighter);
                break;

            // Carla and Vincent load no FaceHit texture in this switch.
            case XyGameFighters.Carla:

                fighter.Load("Content/Skinned/Carla_2/Carla.xso");

                InitCarla_Anims(fighter);
                InitCarla_Specials(fighter);
                InitCarla_AITendencies(fighter);
                InitCarla_ActionData(fighter);
                break;

            case XyGameFighters.Darius:

                fighter.Load("Content/Skinned/Darius_2/Darius.xso");
                fighter.FaceHit = Alletix.Instance.content.Load<Texture2D>("Content/Skinned/Darius_2/Face2");

                InitDarius_Anims(fighter);
                InitDarius_Specials(fighter);
                InitDarius_AITendencies(fighter);
                InitDarius_ActionData(fighter);
                break;

            case XyGameFighters.Vincent:
                fighter.Load("Content/Skinned/Vincent_2/Vincent.xso");

                InitVincent_Anims(fighter);
                InitVincent_Specials(fighter);
                InitVincent_AITendencies(fighter);
                
                InitVincent_ActionData(fighter);
                break;

            case XyGameFighters.Roddric:

                fighter.Load("Content/Skinned/Roddric_2/Roddric.xso");
                fighter.FaceHit = Alletix.Instance.content.Load<Texture2D>("Content/Skinned/Roddric_2/Face2");
                InitRoddric_Anims(fighter);
                InitRoddric_Specials(fighter);
                InitRoddric_AITendencies(fighter);
                InitRoddric_ActionData(fighter);
                break;

            case XyGameFighters.Darlene:
                fighter.Load("Content/Skinned/Darlene_2/Darlene.xso");
                fighter.FaceHit = Alletix.Instance.content.Load<Texture2D>("Content/Skinned/Darlene_2/Face2");
                InitDarlene_Anims(fighter);
                InitDarlene_Specials(fighter);
                InitDarlene_AITendencies(fighter);
                InitDarlene_ActionData(fighter);
                break;

            case XyGameFighters.Lee:

                fighter.Load("Content/Skinned/Lee_2/Lee.xso");
                fighter.FaceHit = Alletix.Instance.content.Load<Texture2D>("Content/Skinned/Lee_2/Face2");
                InitLee_Anims(fighter);
                InitLee_Specials(fighter);
                InitLee_AITendencies(fighter);
                InitLee_ActionData(fighter);

                break;

            case XyGameFighters.Jack:
                fighter.Load("Content/Skinned/Jack_2/Jack.xso");
                fighter.FaceHit = Alletix.Instance.content.Load<Texture2D>("Content/Skinned/Jack_2/Face2");
                InitJack_Anims(fighter);
                InitJack_Specials(fighter);
                InitJack_AITendencies(fighter);
                InitJack_ActionData(fighter);
                break;

            case XyGameFighters.Davis:
                fighter.Load("Content/Skinned/Davis_2/Davis.xso");
                fighter.FaceHit = Alletix.Instance.content.Load<Texture2D>("Content/Skinned/Davis_2/Face2");
                InitDavis_Anims(fighter);
                InitDavis_Specials(fighter);
                InitDavis_AITendencies(fighter);
                InitDavis_ActionData(fighter);
                break;

            case XyGameFighters.Klyde:
                fighter.Load("Content/Skinned/Klyde_2/Klyde.xso");
                fighter.FaceHit = Alletix.Instance.content.Load<Texture2D>("Content/Skinned/Klyde_2/Face2");
                InitKlyde_Anims(fighter);
                InitKlyde_Specials(fighter);
                InitKlyde_AITendencies(fighter);
                InitKlyde_ActionData(fighter);
                break;

            case XyGameFighters.Julisa:
                fighter.Load("Content/Skinned/Julisa_2/Julisa.xso");
                fighter.FaceHit = Alletix.Instance.content.Load<Texture2D>("Content/Skinned/Julisa_2/Face2");
                InitJulisa_Anims(fighter);
                InitJulisa_Specials(fighter);
                InitJulisa_AITendencies(fighter);
                InitJulisa_ActionData(fighter);
                break;
        }

        // The shared passes come after the switch so they replace what each character's own steps
        // wrote on the slots they name, such as the interrupt lists and HitVector of the eight
        // basic attacks.
        InitAttackInterrupts(fighter);
        InitBlocks(fighter);
        fighter.AttackTrail1.Init();
        fighter.AttackTrail2.Init();

        // AttackEnd becomes three quarters of the frame count for every high, air or low attack:
        // 40 frames give 40 - 10 = 30, and 10 frames give 7.5 because the division is in float.
        // Every slot below e_SetMax is read here, so each must be filled by now.
        for (int i = 0; i < (int)XyFighterAnims.e_SetMax; i++)
        {
            if (fighter.animContainer.animSets[i].animType == XyAnimType.eAttackHigh ||
                fighter.animContainer.animSets[i].animType == XyAnimType.eAttackAir ||
                fighter.animContainer.animSets[i].animType == XyAnimType.eAttackLow)
            {
                fighter.animContainer.animSets[i].hitData.AttackEnd = fighter.animContainer.animSets[i].frames.Length - fighter.animContainer.animSets[i].frames.Length / 4f;
            }
        }

        // The low attacks and the low hit and block slots all return to the crouching idle,
        // replacing any nextAnimSet the character's steps gave them.
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_LowHard1].nextAnimSet = (int)XyFighterAnims.e_Set_IdleCrouching;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_LowHard2].nextAnimSet = (int)XyFighterAnims.e_Set_IdleCrouching;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_LowQuick1].nextAnimSet = (int)XyFighterAnims.e_Set_IdleCrouching;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_LowQuick2].nextAnimSet = (int)XyFighterAnims.e_Set_IdleCrouching;

        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_HitLowDown].nextAnimSet = (int)XyFighterAnims.e_Set_IdleCrouching;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_HitLowUp].nextAnimSet = (int)XyFighterAnims.e_Set_IdleCrouching;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_BlockLowDown].nextAnimSet = (int)XyFighterAnims.e_Set_IdleCrouching;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_BlockLowUp].nextAnimSet = (int)XyFighterAnims.e_Set_IdleCrouching;

        // DoubleFrames runs last and only on the idle, run and step slots, so the AttackEnd pass
        // above used the frame counts as loaded.
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_IdleStanding].DoubleFrames();
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_IdleCrouching].DoubleFrames();
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_RunForward].DoubleFrames();
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_StepForward].DoubleFrames();
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_StepBack].DoubleFrames();

        
    }
    /// <summary>
    /// Gives the eight basic attacks one chain rule: each may switch to the attacks after it in the
    /// order quick 1, quick 2, hard 1, hard 2 at its height, plus e_Set1, e_Set2 and e_Set_Power.
    /// The list shrinks by one each step, from 6 entries on quick 1 to 3 on hard 2, and
    /// nbrInterruptAnims must match the entries written. It also fixes e_Set_Power's slow-time
    /// start and e_Set_Dance's type.
    /// </summary>
    public void InitAttackInterrupts(Fighter fighter)
    {
        // Quick attacks open their interrupt window at time 5 and hard ones at 7.
        float quickStart = 5.0f;
        float hardStart = 7.0f;

        XyBoneAnimKeySet animSet;

        animSet = fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_HighQuick1];
        animSet.interrupts.nbrInterruptAnims = 6;
        animSet.interrupts.interruptStart = quickStart;
        animSet.interrupts.interrupAnims[0] = (int)XyFighterAnims.e_Set_HighQuick2;
        animSet.interrupts.interrupAnims[1] = (int)XyFighterAnims.e_Set_HighHard1;
        animSet.interrupts.interrupAnims[2] = (int)XyFighterAnims.e_Set_HighHard2;
        animSet.interrupts.interrupAnims[3] = (int)XyFighterAnims.e_Set1;
        animSet.interrupts.interrupAnims[4] = (int)XyFighterAnims.e_Set2;
        animSet.interrupts.interrupAnims[5] = (int)XyFighterAnims.e_Set_Power;

        // Every basic attack ends with HitVector (0, 0, -0.05), replacing any HitVector the
        // character's own steps gave these slots.
        animSet.hitData.HitVector = new Vector3(0, 0, -0.05f);

        animSet = fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_HighQuick2];
        animSet.interrupts.nbrInterruptAnims = 5;
        animSet.interrupts.interruptStart = quickStart;
        animSet.interrupts.interrupAnims[0] = (int)XyFighterAnims.e_Set_HighHard1;
        animSet.interrupts.interrupAnims[1] = (int)XyFighterAnims.e_Set_HighHard2;
        animSet.interrupts.interrupAnims[2] = (int)XyFighterAnims.e_Set1;
        animSet.interrupts.interrupAnims[3] = (int)XyFighterAnims.e_Set2;
        animSet.interrupts.interrupAnims[4] = (int)XyFighterAnims.e_Set_Power;

        animSet.hitData.HitVector = new Vector3(0, 0, -0.05f);

        animSet = fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_HighHard1];
        animSet.interrupts.nbrInterruptAnims = 4;
        animSet.interrupts.interruptStart = hardStart;
        animSet.interrupts.interrupAnims[0] = (int)XyFighterAnims.e_Set_HighHard2;
        animSet.interrupts.interrupAnims[1] = (int)XyFighterAnims.e_Set1;
        animSet.interrupts.interrupAnims[2] = (int)XyFighterAnims.e_Set2;
        animSet.interrupts.interrupAnims[3] = (int)XyFighterAnims.e_Set_Power;

        animSet.hitData.HitVector = new Vector3(0, 0, -0.05f);

        animSet = fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_HighHard2];
        animSet.interrupts.nbrInterruptAnims = 3;
        animSet.interrupts.interruptStart = hardStart;
        animSet.interrupts.interrupAnims[0] = (int)XyFighterAnims.e_Set1;
        animSet.interrupts.interrupAnims[1] = (int)XyFighterAnims.e_Set2;
        animSet.interrupts.interrupAnims[2] = (int)XyFighterAnims.e_Set_Power;

        animSet.hitData.HitVector = new Vector3(0, 0, -0.05f);

        animSet = fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_LowQuick1];
        animSet.interrupts.nbrInterruptAnims = 6;
        animSet.interrupts.interruptStart = quickStart;
        animSet.interrupts.interrupAnims[0] = (int)XyFighterAnims.e_Set_LowQuick2;
        animSet.interrupts.interrupAnims[1] = (int)XyFighterAnims.e_Set_LowHard1;
        animSet.interrupts.interrupAnims[2] = (int)XyFighterAnims.e_Set_LowHard2;
        animSet.interrupts.interrupAnims[3] = (int)XyFighterAnims.e_Set1;
        animSet.interrupts.interrupAnims[4] = (int)XyFighterAnims.e_Set2;
        animSet.interrupts.interrupAnims[5] = (int)XyFighterAnims.e_Set_Power;

        animSet.hitData.HitVector = new Vector3(0, 0, -0.05f);

        animSet = fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_LowQuick2];
        animSet.interrupts.nbrInterruptAnims = 5;
        animSet.interrupts.interruptStart = quickStart;
        animSet.interrupts.interrupAnims[0] = (int)XyFighterAnims.e_Set_LowHard1;
        animSet.interrupts.interrupAnims[1] = (int)XyFighterAnims.e_Set_LowHard2;
        animSet.interrupts.interrupAnims[2] = (int)XyFighterAnims.e_Set1;
        animSet.interrupts.interrupAnims[3] = (int)XyFighterAnims.e_Set2;
        animSet.interrupts.interrupAnims[4] = (int)XyFighterAnims.e_Set_Power;

        animSet.hitData.HitVector = new Vector3(0, 0, -0.05f);

        animSet = fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_LowHard1];
        animSet.interrupts.nbrInterruptAnims = 4;
        animSet.interrupts.interruptStart = hardStart;
        animSet.interrupts.interrupAnims[0] = (int)XyFighterAnims.e_Set_LowHard2;
        animSet.interrupts.interrupAnims[1] = (int)XyFighterAnims.e_Set1;
        animSet.interrupts.interrupAnims[2] = (int)XyFighterAnims.e_Set2;
        animSet.interrupts.interrupAnims[3] = (int)XyFighterAnims.e_Set_Power;

        animSet.hitData.HitVector = new Vector3(0, 0, -0.05f);

        animSet = fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_LowHard2];
        animSet.interrupts.nbrInterruptAnims = 3;
        animSet.interrupts.interruptStart = hardStart;
        animSet.interrupts.interrupAnims[0] = (int)XyFighterAnims.e_Set1;
        animSet.interrupts.interrupAnims[1] = (int)XyFighterAnims.e_Set2;
        animSet.interrupts.interrupAnims[2] = (int)XyFighterAnims.e_Set_Power;

        animSet.hitData.HitVector = new Vector3(0, 0, -0.05f);

        // Inside InitFighter this runs after the character steps, so e_Set_Power ends with
        // setSlowTimeAtStart true, slowTimeModifier 0 and slowTimeLength 0.75; Jack's power set,
        // for example, gets 0.5 from InitJack_Specials and then 0.75 here, while its slowTime of
        // 0.01 is left alone.
        animSet = fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_Power];
        animSet.setSlowTimeAtStart = true;
        animSet.slowTimeModifier = 0f;
        animSet.slowTimeLength = .75f;

        // e_Set_Dance becomes eDance after each character has set it, replacing the eMotion Jack's
        // setup gives it.
        animSet = fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_Dance];
        animSet.animType = XyAnimType.eDance;
    }
    /// <summary>
    /// Sets shared speeds and motion for block, hit, run, evade and jump slots, replacing
    /// per-character values on those slots because InitFighter calls it after them. For Jack, the
    /// block modifiers of 0.5 and 0.25 become 1.0, the 0.85 hit slots become 0.6, and the evade's
    /// 1.5 becomes 2.
    /// </summary>
    public void InitBlocks(Fighter fighter)
    {
        float fTimeMod = 1.0f;
        // crouchTime 0.6 is applied to the high getting-blocked slots as well as the low hit
        // slots.
        float crouchTime = 0.6f;

        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_BlockLowUp].timeModifier = fTimeMod;

        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_BlockLowDown].timeModifier = fTimeMod;

        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_BlockHighUp].timeModifier = fTimeMod;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_BlockHighDown].timeModifier = fTimeMod;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_GettingBlockedHighUp].timeModifier = crouchTime;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_GettingBlockedHighDown].timeModifier = crouchTime;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_HitLowUp].timeModifier = crouchTime;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_HitLowDown].timeModifier = crouchTime;
        
        // Run and evade both move along (0, 0, 1.1) at a modifier of 2; the back and forward jumps
        // get opposite z motion of -0.5 and 0.5, and the neutral jump gets none here.
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_RunForward].motionVector = new Vector3(0, 0, 1.1f);
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_RunForward].timeModifier = 2;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_Evade1].motionVector = new Vector3(0, 0, 1.1f);
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_Evade1].timeModifier = 2;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_JumpBack].motionVector = new Vector3(0, 0, -0.5f);
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_JumpForward].motionVector = new Vector3(0, 0, 0.5f);

        // The second block-down slots get the eBlock type and the shared 1.0 modifier here; Jack's
        // setup only loads clips into them.
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_BlockHighDown2].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_BlockHighDown2].timeModifier = fTimeMod;

        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_BlockLowDown2].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_BlockLowDown2].timeModifier = fTimeMod;

        // e_Set_HitBottom, which Jack fills with the KO clip, is typed eHit.
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_HitBottom].animType = XyAnimType.eHit;
    }

    /// <summary>
    /// Routes the per-frame special update to the character's own method by fighter.Style. Max and
    /// Mad share UpdateMax_Special, while Roddric, Darlene, Lee, Davis and any unlisted value do
    /// nothing, so those characters spawn no projectiles from here.
    /// </summary>
    public void UpdateSpecial(Fighter fighter, XyProjectileManager mProjMan)
    {
        switch ((XyGameFighters)fighter.Style)
        {
            case XyGameFighters.Max:
            case XyGameFighters.Mad:
                this.UpdateMax_Special(fighter, mProjMan);
                break;
            case XyGameFighters.Carla:
                this.UpdateCarla_Special(fighter, mProjMan);
                break;
            case XyGameFighters.Darius:
                this.UpdateDariusSpecial(fighter, mProjMan);
                break;
            case XyGameFighters.Vincent:
                this.UpdateVincentSpecial(fighter, mProjMan);
                break;
            case XyGameFighters.Roddric:
                break;
            case XyGameFighters.Darlene:
                break;
            case XyGameFighters.Lee:
                break;
            case XyGameFighters.Jack:
                this.UpdateJack_Special(fighter, mProjMan);
                break;
            case XyGameFighters.Davis:
                break;
            case XyGameFighters.Klyde:
                this.UpdateKlyde_Special(fighter, mProjMan);
                break;
            case XyGameFighters.Julisa:
                this.UpdateJulisa_Special(fighter, mProjMan);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Picks the AI fighter's move for this call: it may skip the turn at random, then tries to
    /// finish a combo, then an air counter, returning after whichever succeeds. Otherwise, at close
    /// range it sometimes starts a block-breaking hard attack, and every call that gets that far
    /// also lets MakeActionBasedOnDistance act on the same distance.
    /// </summary>
    public void UpdateAI(Fighter fighter, Fighter opponent, XyProjectileManager projMan)
    {
        // The separation runs from opponent to fighter and is reduced to one number by Magnitude;
        // CompleteCombo, CounterAir, the close-range test and MakeActionBasedOnDistance all use
        // that one value.
        Vector3 vOpHeading = fighter.posOrient.position - opponent.posOrient.position;
        float fSeparSqr = Alletix.Instance.graphics.Magnitude(vOpHeading);

        int nAccuracy = 1000;

        // fAccuracy runs from 100 at Level 0 to 1000 at Level 10: 90 percent of the range scales
        // with Level / 10 on top of a fixed 10 percent floor. Level 5 gives 500 * 0.9 + 100 = 550.
        float fAccuracy = (float)((((float)(fighter.AIControl.Level)) / 10.0f) * (float)(nAccuracy)) * 0.9f + ((float)(nAccuracy)) * 0.1f;

        // The turn is skipped when the draw exceeds 9 times fAccuracy: Level 5 skips on draws
        // above 4950 and Level 10 on draws above 9000, so higher levels act more often.
        if (Alletix.Instance.GetRandomNumber(10000) > 9.0f * (fAccuracy))
            return;

        if (fighter.AIControl.CompleteCombo(fighter, fSeparSqr)) return;
        // A successful air counter logs the current set and the fighter's style to the console
        // before returning.
        if (fighter.AIControl.CounterAir(fighter, opponent, fSeparSqr)) { Console.WriteLine("Countered Air " + fighter.animContainer.currentSet + " Fighter " + fighter.Style); return; }

        // A block breaker is only considered below a separation of 5.
        if(fSeparSqr < 5)
        {
            // Integer division scales the draw to 0 to 200 in steps of 500; mRand > 175 holds only
            // for draws of 88000 or more, since 87999 / 500 is 175.
            int mRand = Alletix.Instance.GetRandomNumber(100000) / 500;

            if(mRand > 175)
            {
                // The attack follows the stance: standing uses e_Set_HighHard2, crouching
                // e_Set_LowHard2, and any other stance does nothing. inPowerBreaker and the sound
                // follow only when SetAnim reports success.
                if (fighter.GetCurrentSet().standingState == XyAnimStandingState.eStanding)
                {
                    if (fighter.SetAnim((int)XyFighterAnims.e_Set_HighHard2))
                    {
                        fighter.inPowerBreaker = true;
                        Alletix.Instance.Audio.PlaySound("BlockBreaker");
                    }
                }else
                    if (fighter.GetCurrentSet().standingState == XyAnimStandingState.eCrouching)
                    {
                        if (fighter.SetAnim((int)XyFighterAnims.e_Set_LowHard2))
                        {
                            fighter.inPowerBreaker = true;
                            Alletix.Instance.Audio.PlaySound("BlockBreaker");
                        }
                    }
            }
        }

        // Reached even after a block breaker has started, since that path does not return.
        fighter.AIControl.MakeActionBasedOnDistance(fighter, fSeparSqr);
    }

    /// <summary>
    /// Loads Jack's slots by XyFighterAnims name, with several clips shared: JumpUp for all three
    /// jumps, StepFB for both steps, BlockHigh and BlockLow for three slots each, HitHigh and
    /// HitLow for two each, and Special1 for both e_Set1 and e_Set_Power.
    /// </summary>
    public void InitJack_Anims(Fighter fighter)
    {
        fighter.LoadAnimSet("Content/Skinned/Jack_2/IdleStanding.xas", (int)XyFighterAnims.e_Set_IdleStanding, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/IdleCrouching.xas", (int)XyFighterAnims.e_Set_IdleCrouching, true);

        fighter.LoadAnimSet("Content/Skinned/Jack_2/Run.xas", (int)XyFighterAnims.e_Set_RunForward, true);
        // InitBlocks later replaces this 1.5 with 2 and adds a motionVector of (0, 0, 1.1).
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_RunForward].timeModifier = 1.5f;
        fighter.LoadAnimSet("Content/Skinned/Jack_2/JumpUp.xas", (int)XyFighterAnims.e_Set_JumpUp, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/JumpUp.xas", (int)XyFighterAnims.e_Set_JumpForward, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/JumpUp.xas", (int)XyFighterAnims.e_Set_JumpBack, true);
        // All three jumps share JumpUp at 1.5 and the eJump type; InitBlocks later adds opposite z
        // motion to the forward and back jumps.
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_JumpUp].timeModifier = 1.5f;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_JumpForward].timeModifier = 1.5f;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_JumpBack].timeModifier = 1.5f;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_JumpBack].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_JumpForward].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_JumpUp].animType = XyAnimType.eJump;
       
        // One StepFB clip serves both directions at 2.5; InitFighter later doubles both with
        // DoubleFrames.
        fighter.LoadAnimSet("Content/Skinned/Jack_2/StepFB.xas", (int)XyFighterAnims.e_Set_StepForward, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/StepFB.xas", (int)XyFighterAnims.e_Set_StepBack, true);
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_StepForward].timeModifier = 2.5f;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_StepBack].timeModifier = 2.5f;

        // InitBlocks replaces the evade's (0, 0, 1) motion and 1.5 modifier with (0, 0, 1.1) and
        // 2; invincibility from 0, no collision checks, a cost of 10 and endTimeDelay 5 stay.
        fighter.LoadAnimSet("Content/Skinned/Jack_2/ShadowEvade.xas", (int)XyFighterAnims.e_Set_Evade1, true);
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_Evade1].invincibleStart = 0;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_Evade1].checkColl = false;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_Evade1].motionVector = new Vector3(0, 0, 1f);
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_Evade1].timeModifier = 1.5f;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_Evade1].motionVectorTimeEnd = 100;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_Evade1].energyCost =10;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_Evade1].endTimeDelay = 5;

        fighter.LoadAnimSet("Content/Skinned/Jack_2/HighQuickAttack1.xas", (int)XyFighterAnims.e_Set_HighQuick1, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/HighQuickAttack2.xas", (int)XyFighterAnims.e_Set_HighQuick2, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/HighHardAttack1.xas", (int)XyFighterAnims.e_Set_HighHard1, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/HighHardAttack2.xas", (int)XyFighterAnims.e_Set_HighHard2, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/LowQuickAttack1.xas", (int)XyFighterAnims.e_Set_LowQuick1, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/LowQuickAttack2.xas", (int)XyFighterAnims.e_Set_LowQuick2, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/LowHardAttack1.xas", (int)XyFighterAnims.e_Set_LowHard1, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/LowHardAttack2.xas", (int)XyFighterAnims.e_Set_LowHard2, true);

        // The crouching high attacks reuse standing clips: the first from HighQuickAttack1, the
        // second from HighHardAttack2.
        fighter.LoadAnimSet("Content/Skinned/Jack_2/HighQuickAttack1.xas", (int)XyFighterAnims.e_Set_CrouchHighQuick1, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/HighHardAttack2.xas", (int)XyFighterAnims.e_Set_CrouchHighQuick2, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/BlockHigh.xas", (int)XyFighterAnims.e_Set_BlockHighUp, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/BlockHigh.xas", (int)XyFighterAnims.e_Set_BlockHighDown, true);

        // InitBlocks sets both block-high modifiers to 1.0 afterwards, so 0.5 and 0.25 do not
        // last; the same holds for the block-low pair below.
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_BlockHighUp].timeModifier = 0.5f;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_BlockHighDown].timeModifier = 0.25f;

        fighter.LoadAnimSet("Content/Skinned/Jack_2/BlockLow.xas", (int)XyFighterAnims.e_Set_BlockLowUp, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/BlockLow.xas", (int)XyFighterAnims.e_Set_BlockLowDown, true);
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_BlockLowUp].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_BlockLowDown].standingState = XyAnimStandingState.eCrouching;

        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_BlockLowUp].timeModifier = 0.5f;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_BlockLowDown].timeModifier = 0.25f;

        // The getting-blocked-high and hit-low slots get 0.85 here and 0.6 from InitBlocks later.
        fighter.LoadAnimSet("Content/Skinned/Jack_2/HitHigh.xas", (int)XyFighterAnims.e_Set_GettingBlockedHighUp, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/HitHigh.xas", (int)XyFighterAnims.e_Set_GettingBlockedHighDown, true);
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_GettingBlockedHighUp].timeModifier = 0.85f;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_GettingBlockedHighDown].timeModifier = 0.85f;

        fighter.LoadAnimSet("Content/Skinned/Jack_2/HitLow.xas", (int)XyFighterAnims.e_Set_HitLowUp, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/HitLow.xas", (int)XyFighterAnims.e_Set_HitLowDown, true);
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_HitLowUp].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_HitLowDown].standingState = XyAnimStandingState.eCrouching;

        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_HitLowUp].timeModifier = 0.85f;
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_HitLowDown].timeModifier = 0.85f;

        // Both flying hits are loaded with false and name e_Set_GetupFromFace as their next set,
        // which plays at 2.0.
        fighter.LoadAnimSet("Content/Skinned/Jack_2/HitFlyBack.xas", (int)XyFighterAnims.e_Set_HitFlyBack, false);
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_HitFlyBack].nextAnimSet = (int)XyFighterAnims.e_Set_GetupFromFace;
        fighter.LoadAnimSet("Content/Skinned/Jack_2/HitFlyUp.xas", (int)XyFighterAnims.e_Set_HitFlayUp, false);
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_HitFlayUp].nextAnimSet = (int)XyFighterAnims.e_Set_GetupFromFace;
        fighter.LoadAnimSet("Content/Skinned/Jack_2/GetupFromFaceUp.xas", (int)XyFighterAnims.e_Set_GetupFromFace, false);
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_GetupFromFace].timeModifier = 2.0f;
        // The KO clip fills e_Set_HitBottom, which InitBlocks types eHit.
        fighter.LoadAnimSet("Content/Skinned/Jack_2/KO.xas", (int)XyFighterAnims.e_Set_HitBottom, true);

        fighter.LoadAnimSet("Content/Skinned/Jack_2/Special1.xas", (int)XyFighterAnims.e_Set1, true);
        // e_Set1 and e_Set_Power share the Special1 clip and differ only in the data
        // InitJack_Specials gives them.
        fighter.LoadAnimSet("Content/Skinned/Jack_2/Special1.xas", (int)XyFighterAnims.e_Set_Power, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/Special2.xas", (int)XyFighterAnims.e_Set2, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/Dance1.xas", (int)XyFighterAnims.e_Set_Dance, true);

        // eMotion here is replaced by eDance in InitAttackInterrupts; the Hit2 sound stays.
        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_Dance].animType = XyAnimType.eMotion;

        fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_Dance].sound = "Hit2";

        // The second block-down slots reuse the block clips; InitBlocks gives them eBlock and a
        // modifier of 1.0.
        fighter.LoadAnimSet("Content/Skinned/Jack_2/BlockHigh.xas", (int)XyFighterAnims.e_Set_BlockHighDown2, true);
        fighter.LoadAnimSet("Content/Skinned/Jack_2/BlockLow.xas", (int)XyFighterAnims.e_Set_BlockLowDown2, true);

        fighter.AttackTrailColor = new Vector4(0, 0, 1, 1);
    }
    /// <summary>
    /// Loads the star model with LoadStatic and sets energy, hit tables and timing for Jack's three
    /// special slots; UpdateSpecial routes Jack's per-frame update to UpdateJack_Special.
    /// </summary>
    public void InitJack_Specials(Fighter fighter)
    {
        JackProj.LoadStatic("Content/Static/Star.xto");

        XyBoneAnimKeySet animSet = fighter.animContainer.animSets[(int)XyFighterAnims.e_Set1];

        // e_Set1 lists no interrupts; unblocked standing and crouching opponents fly back and air
        // ones fly up, for 20 damage against 2 blocked.
        animSet.interrupts.nbrInterruptAnims = 0;
        animSet.timeModifier = 1.0f;
        animSet.energyCost = 10;

        animSet.hitData.ResultUnBlockedStanding = (int)XyFighterAnims.e_Set_HitFlyBack;
        animSet.hitData.ResultBlockedStanding = (int)XyFighterAnims.e_Set_BlockHighDown;
        animSet.hitData.ResultUnBlockedCrouching = (int)XyFighterAnims.e_Set_HitFlyBack;
        animSet.hitData.ResultBlockedCrouching = (int)XyFighterAnims.e_Set_BlockLowDown;
        animSet.hitData.ResultUnBlockedAir = (int)XyFighterAnims.e_Set_HitFlayUp;
        animSet.hitData.DamageBlocked = 2f;
        animSet.hitData.DamageUnBlocked = 20;

        animSet.hitData.AttackScale = false;
        animSet.hitData.AttackPart1 = -1;
        animSet.hitData.AttackPart2 = -1;
        animSet.sound = "Special1";
        animSet.endTimeDelay = 5;

        animSet = fighter.animContainer.animSets[(int)XyFighterAnims.e_Set2];

        animSet.hitData.MaxHits = 3;
        animSet.hitData.HitDelay = 0.05f;
        animSet.hitData.DamageBlocked = 1f;
        animSet.hitData.DamageUnBlocked = 5f;
        animSet.energyCost = 10;
        animSet.hitData.ResultUnBlockedStanding = (int)XyFighterAnims.e_Set_HitFlyBack;
        animSet.hitData.ResultBlockedStanding = (int)XyFighterAnims.e_Set_BlockHighDown;
        animSet.hitData.ResultUnBlockedCrouching = (int)XyFighterAnims.e_Set_HitFlyBack;
        animSet.hitData.ResultBlockedCrouching = (int)XyFighterAnims.e_Set_BlockLowDown;
        animSet.hitData.ResultUnBlockedAir = (int)XyFighterAnims.e_Set_HitFlyBack;

        animSet.hitData.AttackStart = 8;
        animSet.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
        animSet.hitData.AttackPart2 = fighter.GetBone("Right_Skin");
        animSet.sound = "Special1";
        animSet.timeModifier = 0.65f;

        // The set moves along (0, 0, 0.6) until time 10 and is invincible from 0 to 12, so its
        // movement ends inside the invincible window.
        animSet.motionVector = new Vector3(0, 0, 0.6f);
        animSet.invincibleStart = 0;
        animSet.invincibleEnd = 12;
        animSet.motionVectorTimeEnd = 10;
        animSet.slowTimeOnHit = false;
        animSet.endTimeDelay = 5;

        // e_Set_Power costs 30, three times e_Set1, and spreads its damage: 6 unblocked per hit
        // with up to 3 hits at HitDelay 0.95, against 20 on e_Set1.
        animSet = fighter.animContainer.animSets[(int)XyFighterAnims.e_Set_Power];
        animSet.timeModifier = 1.0f;
        animSet.energyCost = 30;

        animSet.hitData.ResultUnBlockedStanding = (int)XyFighterAnims.e_Set_HitFlyBack;
        animSet.hitData.ResultBlockedStanding = (int)XyFighterAnims.e_Set_BlockHighDown;
        animSet.hitData.ResultUnBlockedCrouching = (int)XyFighterAnims.e_Set_HitFlyBack;
        animSet.hitData.ResultBlockedCrouching = (int)XyFighterAnims.e_Set_BlockLowDown;
        animSet.hitData.ResultUnBlockedAir = (int)XyFighterAnims.e_Set_HitFlyBack;

        animSet.hitData.DamageBlocked = 0.5f;
        animSet.hitData.DamageUnBlocked = 6f;

        animSet.hitData.MaxHits = 3;
        animSet.hitData.HitDelay = 0.95f;
        animSet.hitData.AttackScale = true;
        animSet.hitData.AttackPart1 = -1;
        animSet.hitData.AttackPart2 = -1;
        animSet.sound = "Hit2";

        // Slow time starts at 0.01 for 0.5, which replaces the modifier and length
        // InitAttackInterrupts set, because this init ran first and that one only writes
        // slowTimeModifier and slowTimeLength.
        animSet.setSlowTimeAtStart = true;
        animSet.slowTime = 0.01f;
        animSet.slowTimeLength = 0.5f;
        animSet.endTimeDelay = 5;
    }
    /// <summary>
    /// Fills Jack's far, mid and close choice tables the same way Klyde's are filled, resetting
    /// totalRange to 0 between tables; AirCounter names e_Set1.
    /// </summary>
    public void InitJack_AITendencies(Fighter fighter)
    {
        int totalRange = 0;

        //far away
        fighter.AIControl.AirCounter = (int)XyFighterAnims.e_Set1;
        // Far weights sum to 17, with running forward at 10.
        fighter.AIControl.Tendency.FarTendencies.Actions[(int)XyFighterAnims.e_Set_Power].SetDicisionRange(2, ref totalRange);
        fighter.AIControl.Tendency.FarTendencies.Actions[(int)XyFighterAnims.e_Set_Dance].SetDicisionRange(2, ref totalRange);
        fighter.AIControl.Tendency.FarTendencies.Actions[(int)XyFighterAnims.e_Set_Evade1].SetDicisionRange(3, ref totalRange);
        fighter.AIControl.Tendency.FarTendencies.Actions[(int)XyFighterAnims.e_Set_RunForward].SetDicisionRange(10, ref totalRange);
        fighter.AIControl.Tendency.FarTendencies.OverallRange = totalRange;
        totalRange = 0;

        //mid
        fighter.AIControl.Tendency.MidTendencies.Actions[(int)XyFighterAnims.e_Set1].SetDicisionRange(2, ref totalRange);
        // Mid weights sum to 28; e_Set2 and jumping back carry 6 each, and running forward 10.
        fighter.AIControl.Tendency.MidTendencies.Actions[(int)XyFighterAnims.e_Set2].SetDicisionRange(6, ref totalRange);
        fighter.AIControl.Tendency.MidTendencies.Actions[(int)XyFighterAnims.e_Set_Evade1].SetDicisionRange(2, ref totalRange);
        fighter.AIControl.Tendency.MidTendencies.Actions[(int)XyFighterAnims.e_Set_StepForward].SetDicisionRange(2, ref totalRange);
        fighter.AIControl.Tendency.MidTendencies.Actions[(int)XyFighterAnims.e_Set_JumpBack].SetDicisionRange(6, ref totalRange);
        fighter.AIControl.Tendency.MidTendencies.Actions[(int)XyFighterAnims.e_Set_RunForward].SetDicisionRange(10, ref totalRange);
        fighter.AIControl.Tendency.MidTendencies.OverallRange = totalRange;
        totalRange = 0;
        
        //close
        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set1].SetDicisionRange(4, ref totalRange);
        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set_Power].SetDicisionRange(2, ref totalRange);
        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set_RunForward].SetDicisionRange(5, ref totalRange);
        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set_Evade1].SetDicisionRange(2, ref totalRange);
        //high
        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set_HighQuick1].SetDicisionRange(10, ref totalRange);
        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set_HighQuick2].SetDicisionRange(5, ref totalRange);
        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set_HighHard1].SetDicisionRange(5, ref totalRange);
        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set_HighHard2].SetDicisionRange(5, ref totalRange);
        //low
        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set_LowQuick1].SetDicisionRange(10, ref totalRange);
        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set_LowQuick2].SetDicisionRange(5, ref totalRange);
        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set_LowHard1].SetDicisionRange(5, ref totalRange);
        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set_LowHard2].SetDicisionRange(5, ref totalRange);

        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set_StepForward].SetDicisionRange(2, ref totalRange);
        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set_StepBack].SetDicisionRange(2, ref totalRange);
        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set_JumpUp].SetDicisionRange(2, ref totalRange);
        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set_JumpForward].SetDicisionRange(2, ref totalRange);
        fighter.AIControl.Tendency.CloseTendencies.Actions[(int)XyFighterAnims.e_Set_JumpBack].SetDicisionRange(2, ref totalRange);

        fighter.AIControl.Tendency.CloseTendencies.OverallRange = totalRange;
    }
}
