using System;
using MelsaRo;
using Microsoft.Xna.Framework;
using XyAnimSpace;
using XyObjectSpace;
using Xunit;

public class FighterTests
{
    /// <summary>
    /// Each fighter is built through FighterInit and given one animation update before the test
    /// reads it.
    /// </summary>
    static Fighter Make(FighterInit init, XyGameFighters ft)
    {
        var f = new Fighter();
        init.InitFighter(f, ft);
        f.updateAnimation(false);
        return f;
    }

    [Fact]
    public void EveryFighterFillsItsSetsAndResolvesItsAttackBones()
    {
        Driver.Run(g =>
        {
            var init = new FighterInit();
            // Walks every fighter value from 0 up to NbrFighters, so the fighter values must be
            // contiguous.
            for (var ft = (XyGameFighters)0; ft < XyGameFighters.NbrFighters; ft++)
            {
                Fighter f = Make(init, ft);
                for (int i = 0; i < (int)XyFighterAnims.e_SetMax; i++)
                    Assert.True(f.animContainer.animSets[i] != null, ft + " set " + i);
                // The range HighQuickAttack1..LowHardAttack2 is inclusive, and every set in it
                // must be an attack whose AttackPart1 is a bone index in [0, nbrBones).
                for (int i = (int)XyMoves.HighQuickAttack1; i <= (int)XyMoves.LowHardAttack2; i++)
                {
                    XyHitData hit = f.animContainer.animSets[i].hitData;
                    Assert.True(f.animContainer.animSets[i].IsAttack(), ft + " set " + i);
                    Assert.True(hit.AttackPart1 >= 0 && hit.AttackPart1 < f.nbrBones, ft + " set " + i);
                }
            }
        });
    }

    [Fact]
    public void HitsTakeTheirDamageAndABlockBreakerIgnoresTheBlock()
    {
        Driver.Run(g =>
        {
            var init = new FighterInit();
            Fighter attacker = Make(init, XyGameFighters.Max);
            Fighter defender = Make(init, XyGameFighters.Max);
            XyHitData hit = attacker.animContainer.animSets[(int)XyMoves.HighHardAttack1].hitData;
            // The block cases below only tell blocked damage from unblocked damage apart if
            // unblocked damage is the larger.
            Assert.True(hit.DamageUnBlocked > hit.DamageBlocked);

            // setHitResult takes the hit by ref, so each case starts again from hit.
            XyHitData h = hit;
            Assert.Equal(Fighter.hitResut.hit, defender.setHitResult(attacker, ref h, false));
            // Health starts at 100 and loses half the damage. For example, 20 unblocked damage
            // leaves 90.
            Assert.Equal(100 - hit.DamageUnBlocked * 0.5f, defender.GameStats.health, 3);
            // The same hit data landing a second time counts for nothing.
            Assert.Equal(Fighter.hitResut.nothing, defender.setHitResult(attacker, ref h, false));

            // A fresh defender, so health is back at 100.
            defender = Make(init, XyGameFighters.Max);
            h = hit;
            Assert.Equal(Fighter.hitResut.block, defender.setHitResult(attacker, ref h, true));
            Assert.Equal(100 - hit.DamageBlocked * 0.5f, defender.GameStats.health, 3);

            defender = Make(init, XyGameFighters.Max);
            h = hit;
            // A power breaker turns a held block into a full hit.
            h.inPowerBreaker = true;
            Assert.Equal(Fighter.hitResut.hit, defender.setHitResult(attacker, ref h, true));
            Assert.Equal(100 - hit.DamageUnBlocked * 0.5f, defender.GameStats.health, 3);
        });
    }

    [Fact]
    public void AnAIFighterAtCloseRangePicksAnActionFromItsTendencies()
    {
        Driver.Run(g =>
        {
            Fighter f = Make(new FighterInit(), XyGameFighters.Davis);
            // Up to 500 tries, because a call may leave the fighter in set 0.
            for (int i = 0; i < 500 && f.GetCurrentAnim() == 0; i++)
                f.AIControl.MakeActionBasedOnDistance(f, 3.0f);
            int chosen = f.GetCurrentAnim();
            Assert.NotEqual(0, chosen);
            AIActionTendency t = f.AIControl.Tendency;
            // The chosen action must have range weight in at least one of the three tendencies.
            Assert.True(t.CloseTendencies.Actions[chosen].DisRange + t.MidTendencies.Actions[chosen].DisRange + t.FarTendencies.Actions[chosen].DisRange > 0);

            // At level 0 the AI blocks 40% of the time.
            f.AIControl.Level = 0;
            var decisions = new System.Collections.Generic.HashSet<Fighter.XyBlockDecision>();
            // At a 40% block rate, 200 draws miss one outcome with a chance of about 0.6^200,
            // which is negligible.
            for (int i = 0; i < 200; i++)
                decisions.Add(f.GetAIBlockDecision());
            Assert.Contains(Fighter.XyBlockDecision.Block, decisions);
            Assert.Contains(Fighter.XyBlockDecision.NoBlock, decisions);
        });
    }

    [Fact]
    public void ASpecialLaunchesItsProjectileOnce()
    {
        Driver.Run(g =>
        {
            var init = new FighterInit();
            Fighter f = Make(init, XyGameFighters.Max);
            var projMan = new XyProjectileManager();
            projMan.InitAll();
            Assert.True(f.SetAnim(animConsts.SPECIAL1));
            f.animContainer.time = 3.0f;
            init.UpdateSpecial(f, projMan);
            // A second update at the same time must not launch another projectile.
            init.UpdateSpecial(f, projMan);
            Assert.Single(Array.FindAll(projMan.projectileList, p => p.isAlive()));
        });
    }

    [Fact]
    public void ProjectilesThatMeetCountOneHitEachAndTheNthLiveOneIsFound()
    {
        Driver.Run(g =>
        {
            // Two owners; a shot never collides with another of its own owner's.
            var a = new XyObject();
            var b = new XyObject();
            var knife = new XyObject();
            knife.Load("Content/Skinned/KlydeKnife/Knife.xso");
            var projMan = new XyProjectileManager();
            projMan.InitAll();
            // Both shots share MaxHits 2, so one meeting leaves each shot alive.
            var hit = new XyHitData { MaxHits = 2 };
            projMan.AddProjectile(Vector3.One, 0, 40, Vector3.UnitZ, knife, new Vector3(0, 5, 0), a, hit, Vector3.Zero);
            // The two shots start 0.5 apart in Z and move toward each other, and they have
            // different owners.
            projMan.AddProjectile(Vector3.One, 0, 40, -Vector3.UnitZ, knife, new Vector3(0, 5, 0.5f), b, hit, Vector3.Zero);
            projMan.DrawAll(null, false);

            Vector3 pos = new Vector3();
            Assert.True(projMan.UpdateProjectileCollision(ref pos));
            Assert.Equal(1, projMan.projectileList[0].hitData.NbrHits);
            Assert.Equal(1, projMan.projectileList[1].hitData.NbrHits);
            Assert.True(projMan.projectileList[1].isAlive());

            // Once the first shot is dead, live index 0 is the second shot, still at its start
            // position.
            projMan.projectileList[0].kill();
            Assert.True(projMan.GetActiveProjectilePos(0, ref pos));
            Assert.Equal(new Vector3(0, 5, 0.5f), pos);
        });
    }
}
