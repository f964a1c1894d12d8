/*
 * Runs the arcade and survival screens shown between fights, and tracks one unlockable belt per
 * fighter. UpdateSkillBelts checks player one's fighter against that belt's goal, which is built
 * from game mode, game state, difficulty, survival wins, combo count or health. On success it sets
 * the flag in saveData.tasks, calls SetSaveData, and hands a message and start time to
 * DisplayNewSkillMessage, which blinks that text. Each screen method redraws its whole screen on
 * every call and moves on only when player one presses menu select, going to whatever nextState
 * the caller passes in. They share arcadeState, fighter1Select, fighterShots and _Difficulty with
 * the rest of the class, and they reset or scale the stage, win counter and score at the moment of
 * that press.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using ALLETIX;
using GalriTia;
using Microsoft.Xna.Framework.Media;

namespace MelsaRo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class XyFunkyPunch : Game
    {
        /// <summary>
        /// Draws the most recent belt message with a blink, using timeSinceChange as a phase timer
        /// and drawStart as the visible or hidden flag. It has to be called every frame to animate.
        /// Outside the display window it returns without touching either field, so the next message
        /// starts in whatever phase the last one ended in.
        /// </summary>
        void DisplayNewSkillMessage()
        {
            // The message stays up for 10 units of Alletix.GetTime() after
            // newSkillMessageStartDisplayTime. A new unlock just resets the start time and
            // overwrites newSkillMessage.
            if (newSkillMessageStartDisplayTime + 10 > Alletix.Instance.GetTime())
            {
                // The blink timer only advances while a message is showing. For example, with
                // actualDelta at 2.5 the timer reads 2.5, 5, 7.5 and 10 on four calls, and the
                // fifth call resets it and flips the flag, so the text toggles on every fifth
                // call.
                if (timeSinceChange < 10)
                    timeSinceChange += Alletix.Instance.timings.actualDelta;
                else
                {
                    // The timer resets to zero instead of subtracting 10, so any overshoot past 10
                    // is dropped and each phase lasts at least 10.
                    timeSinceChange = 0;
                    drawStart = !drawStart;
                }
                // The message is drawn only in the visible phase of the blink. It is anchored at
                // (500, 620) with both trailing flags true, as used for the other centered text in
                // this file.
                float scale = .85f;
                if (drawStart == true)
                    ALLETIX.Alletix.Instance.drawFont(newSkillMessage,
                        Color.Yellow, new Vector2(500, 620), new Vector2(scale, scale), true, true);
            }           
        }

        /// <summary>
        /// Checks player one's fighter against that fighter's belt goal and awards it at most once.
        /// Each case tests its saveData.tasks flag first, so a belt already earned is skipped
        /// before any other condition is read. The new flag is set before SetSaveData is called.
        /// Fighters with no case here never earn a belt.
        /// </summary>
        void UpdateSkillBelts()
        {
            // Returns early when there is no player one, because both the switch and the
            // saveData.tasks index read player1.Style.
            if (player1 == null)
                return;

            // Style is used both as the case value, through the cast to XyGameFighters, and
            // directly as the index into saveData.tasks. Each fighter's belt flag therefore sits
            // at that fighter's own numeric style value.
            switch ((XyGameFighters)player1.Style)
            {
                case XyGameFighters.Carla:
                    // Carla's belt needs only arcade mode and a current stage above 1, with no
                    // difficulty floor. It unlocks as soon as this runs during any stage after
                    // stage 1.
                    if (saveData.tasks[player1.Style] == false && gameType == XyGameType.eArcade && arcadeState.currentStage > 1)
                    {
                        saveData.tasks[player1.Style] = true;
                        SetSaveData();
                        newSkillMessage = "Diva Belt Complete";
                        newSkillMessageStartDisplayTime = Alletix.Instance.GetTime();
                    }
                    break;

                case XyGameFighters.Darius:
                    // Darius's goal is to reach the arcade ending story at difficulty 3 or higher.
                    // Darlene, Julisa, Klyde and Max follow the same pattern with floors of 3, 5,
                    // 5 and 8.
                    if (saveData.tasks[player1.Style] == false && gameType == XyGameType.eArcade && gameState == XyGameState.eArcadeEndStory && _Difficulty >= 3)
                    {
                        // The flag is set first so that SetSaveData runs with the completed belt
                        // already recorded.
                        saveData.tasks[player1.Style] = true;
                        SetSaveData();
                        newSkillMessage = "Baller Belt Complete";
                        newSkillMessageStartDisplayTime = Alletix.Instance.GetTime();
                    }
                    break;

                case XyGameFighters.Darlene:
                    if (saveData.tasks[player1.Style] == false && gameType == XyGameType.eArcade && gameState == XyGameState.eArcadeEndStory && _Difficulty >= 3)
                    {
                        saveData.tasks[player1.Style] = true;
                        SetSaveData();
                        newSkillMessage = "Green Belt Complete";
                        newSkillMessageStartDisplayTime = Alletix.Instance.GetTime();
                    }
                    break;

                case XyGameFighters.Davis:
                    // Survival belts need a streak of consecutive wins at a minimum difficulty.
                    // Davis needs 3 wins at difficulty 3, Jack 5 at 6, Roddric 5 at 8 and Vincent
                    // 5 at 10. The win counter is the same one that UpdateSurvivalScoreDisplay
                    // clears.
                    if (saveData.tasks[player1.Style] == false && gameType == XyGameType.eSurvival && arcadeState.player1TotalWins >= 3  && _Difficulty >= 3)
                    {
                        saveData.tasks[player1.Style] = true;
                        SetSaveData();
                        newSkillMessage = "Slugger Belt Complete";
                        newSkillMessageStartDisplayTime = Alletix.Instance.GetTime();
                    }
                    break;

                case XyGameFighters.Jack:
                    if (saveData.tasks[player1.Style] == false && gameType == XyGameType.eSurvival && arcadeState.player1TotalWins >= 5 && _Difficulty >= 6)
                    {
                        saveData.tasks[player1.Style] = true;
                        SetSaveData();
                        newSkillMessage = "Ninja Belt Complete";
                        newSkillMessageStartDisplayTime = Alletix.Instance.GetTime();
                    }
                    break;

                case XyGameFighters.Julisa:
                    if (saveData.tasks[player1.Style] == false && gameType == XyGameType.eArcade && gameState == XyGameState.eArcadeEndStory && _Difficulty >= 5) 
                    {
                        saveData.tasks[player1.Style] = true;
                        SetSaveData();
                        newSkillMessage = "Cheer Belt Complete";
                        newSkillMessageStartDisplayTime = Alletix.Instance.GetTime();
                    }
                    break;

                case XyGameFighters.Klyde:
                    if (saveData.tasks[player1.Style] == false && gameType == XyGameType.eArcade && gameState == XyGameState.eArcadeEndStory && _Difficulty >= 5)
                    {
                        saveData.tasks[player1.Style] = true;
                        SetSaveData();
                        newSkillMessage = "Punk Belt Complete";
                        newSkillMessageStartDisplayTime = Alletix.Instance.GetTime();
                    }
                    break;

                case XyGameFighters.Lee:
                    // Lee's goal checks neither mode nor state. Any time player2's hitComboCount
                    // reaches 10 or more while Lee is player one, the belt is awarded. The count
                    // read is player2's, not player1's.
                    if (saveData.tasks[player1.Style] == false && player2.hitComboCount >= 10)
                    {
                        saveData.tasks[player1.Style] = true;
                        SetSaveData();
                        newSkillMessage = "Speed Belt Complete";
                        newSkillMessageStartDisplayTime = Alletix.Instance.GetTime();
                    }
                    break;

                case XyGameFighters.Mad:
                    // Mad's goal checks state rather than game type. It unlocks when the game is
                    // in eArcadePostFight1 and player one's health is still 100 or more.
                    if (saveData.tasks[player1.Style] == false && gameState == XyGameState.eArcadePostFight1 && player1.GameStats.health >= 100)
                    {
                        saveData.tasks[player1.Style] = true;
                        SetSaveData();
                        newSkillMessage = "Defense Belt Complete";
                        newSkillMessageStartDisplayTime = Alletix.Instance.GetTime();
                    }
                    break;

                case XyGameFighters.Max:
                    if (saveData.tasks[player1.Style] == false && gameType == XyGameType.eArcade && gameState == XyGameState.eArcadeEndStory && _Difficulty >= 8)
                    {
                        saveData.tasks[player1.Style] = true;
                        SetSaveData();
                        newSkillMessage = "Fire Belt Complete";
                        newSkillMessageStartDisplayTime = Alletix.Instance.GetTime();
                    }
                    break;

                case XyGameFighters.Roddric:
                    if (saveData.tasks[player1.Style] == false && gameType == XyGameType.eSurvival && arcadeState.player1TotalWins >= 5 && _Difficulty >= 8)
                    {
                        saveData.tasks[player1.Style] = true;
                        SetSaveData();
                        newSkillMessage = "Funk Belt Complete";
                        newSkillMessageStartDisplayTime = Alletix.Instance.GetTime();
                    }
                    break;

                case XyGameFighters.Vincent:
                    if (saveData.tasks[player1.Style] == false && gameType == XyGameType.eSurvival && arcadeState.player1TotalWins >= 5 && _Difficulty >= 10)
                    {
                        saveData.tasks[player1.Style] = true;
                        SetSaveData();
                        newSkillMessage = "Black Belt Complete";
                        newSkillMessageStartDisplayTime = Alletix.Instance.GetTime();
                    }
                    break;
            }
        }


        /// <summary>
        /// Draws the versus screen before a round, with player one's portrait on the left and
        /// player two's on the right, each over a translucent blue panel.
        /// </summary>
        void DrawFighterPreroundVersus()
        {
            // Both sides are placed at center plus or minus offset, giving x 300 and 700 at y 300.
            // The backdrops are 190 by 380, which is sizeOffset larger than the 160 by 320
            // portraits. With both drawn centered on the same point, this leaves a 15 by 30 margin
            // on each side.
            Vector2 center = new Vector2(500, 300);
            Vector2 offset = new Vector2(200, 0);
            Vector2 sizeOffset = new Vector2(30, 60);
            Vector2 size = new Vector2(160, 320);

            // The backdrops are drawn before the portraits, in the same order on both sides.
            Alletix.Instance.drawSprite(Alletix.Instance.ui.bkTall, new Color(55, 55, 255, 150), center - offset, size + sizeOffset, true, true);
            Alletix.Instance.drawSprite(Alletix.Instance.ui.bkTall, new Color(55, 55, 255, 150), center + offset, size + sizeOffset, true, true);

            // fighter1Select and fighter2Select index directly into fighterShots, so each must be
            // a valid portrait index when this runs.
            Alletix.Instance.drawSprite(fighterShots[fighter1Select], new Color(255, 255, 255, 255), center - offset, size, true, true);
            Alletix.Instance.drawSprite(fighterShots[fighter2Select], new Color(255, 255, 255, 255), center + offset, size, true, true);
        }

        /// <summary>
        /// Shows the survival result, meaning the current consecutive win count, until player one
        /// confirms and the game moves to nextState.
        /// </summary>
        void UpdateSurvivalScoreDisplay(GameTime gameTime, XyGameState nextState)
        {      
            // This panel is centered at (512, 350), while the text below is centered at x 500, so
            // they are offset by 12 pixels.
            Alletix.Instance.drawSprite(Alletix.Instance.ui.bkWide, new Color(0, 0, 255, 105), new Vector2(512, 350), new Vector2(600, 400), false, true);
            Alletix.Instance.drawFont("Survival", 
                new Color(255, 0, 0, 255), new Vector2(500, 200), new Vector2(.8f, .8f), true, true);
            // The count shown is the live arcadeState.player1TotalWins. It is read every frame, so
            // it reflects the streak up to the moment of confirmation.
            Alletix.Instance.drawFont(arcadeState.player1TotalWins.ToString() + " Consecutive Wins", 
                new Color(255, 255, 0, 255), new Vector2(500, 350), new Vector2(.8f, .8f), true, true);                    

            // The false argument is passed unchanged to IsMenuSelect on every screen in this file.
            // Only PlayerOneControl is checked, so no other player can dismiss these screens.
            if (inputState.IsMenuSelect(PlayerOneControl, false))
            {
                // The streak is cleared before the state change and the stage is reset after it.
                // Once confirmed, the next survival run starts from zero wins at stage 0, and the
                // survival belt checks in UpdateSkillBelts start over.
                arcadeState.player1TotalWins = 0;
                SetMenuChangeEffects(true);
                SetGameState(nextState, gameTime);
                arcadeState.currentStage = 0;
            }
        }

        /// <summary>
        /// Shows the selected fighter's profile before an arcade run. Four stat lines appear in
        /// white, then a gap, then a seven-line story in translucent yellow, with the portrait at
        /// the upper right. On confirm it moves to nextState and loads the scene for the current
        /// arcade stage.
        /// </summary>
        void UpdateArcadePreStory(GameTime gameTime, XyGameState nextState)
        {            
            // fightName starts empty so that a fighter whose case does not set it shows an empty
            // title instead of leaving the variable unassigned.
            string fightName = "";
            // The buffer holds 20 strings, but only indices 0 to 10 are ever filled or drawn. Each
            // case fills exactly those 11.
            string[] info = new string[20];
            Vector2 infoCenter;
            Color colorFade;

            // The text comes from the menu selection fighter1Select, not from player1.Style as in
            // UpdateSkillBelts. It is looked up and rebuilt on every call.
            switch ((XyGameFighters)fighter1Select)
            {
                case XyGameFighters.Davis:
                    fightName = "Davis";
                    info[0] = "Height - 4ft 9in"; 
                    info[1] = "Age - 11";
                    info[2] = "Dance Move - Go Davy";
                    info[3] = "Super Move - HOME RUN";
                    info[4] = "Davis is a ball player to a fault.  Where";
                    info[5] = "ever he goes so does his composite graphite";
                    info[6] = "marvel of a bat, LuLu.  He has become so good";
                    info[7] = "with LuLu that he even rivals Roddric's speed with";
                    info[8] = "his training sword.  Davis' strength is vital to";
                    info[9] = "Klyde because without Davis at his side there";
                    info[10] = "would likely be no PUNK vs FUNK war.";
                    break;

                case XyGameFighters.Vincent:                    
                    fightName = "Vincent";
                    info[0] = "Height - 4ft 10in";
                    info[1] = "Age - 10";
                    info[2] = "Dance Move - Word Up";
                    info[3] = "Super Move - TYPHON";
                    info[4] = "Though only 10, Vincent is a bit mature ";
                    info[5] = "for his age.  He always wears a suit ";
                    info[6] = "and tie and is often picked on for it, ";
                    info[7] = "but now he has found the FUNKY FLOW and ";
                    info[8] = "demands respect.  However, in reality ";
                    info[9] = "Vincent doesn't even like FUNK or ";
                    info[10] = "PUNK ROCK.  He prefers simply silence.";
                    break;

                case XyGameFighters.Carla:
                    fightName = "Carla";
                    info[0] = "Height - 4ft 6in";
                    info[1] = "Age - 9";
                    info[2] = "Dance Move - Carla Twirl";
                    info[3] = "Super Move - DIAMOND SPRAY";
                    info[4] = "Carla is little miss Diva in Training.";
                    info[5] = "It's cool to have the FUNKY FLOW and";
                    info[6] = "of course Carla must be cool.";
                    info[7] = "As uninterested as she might be in the";
                    info[8] = "FUNK vs PUNK conflict, secretly she would";
                    info[9] = "do anything for Roddric, though";
                    info[10] = "she would never admit it.";
                    break;

                case XyGameFighters.Darius:
                    fightName = "Darius";
                    info[0] = "Height - 4ft 11in";
                    info[1] = "Age - 11";
                    info[2] = "Dance Move - Windmill";
                    info[3] = "Super Move - BUZZER BEATER";
                    info[4] = "For Darius, Basketball is his life. The FUNKY";
                    info[5] = "FLOW is just a means to get to the next ";
                    info[6] = "level, which at this pointis just a starting ";
                    info[7] = "roll on the Junior High squad.  Though really ";
                    info[8] = "uninterested Darius' roll in the FUNKY WARS";
                    info[9] = "can't be underestimated especially with";
                    info[10] = "his dangerous BUZZER BEATER!";
                    break;

                case XyGameFighters.Roddric:
                    fightName = "Roddric";
                    info[0] = "Height - 4ft 10in";
                    info[1] = "Age - 10";
                    info[2] = "Dance Move - Da Splitz";
                    info[3] = "Super Move - DEATH SLASH";
                    info[4] = "This conflict started about 1 year ago";
                    info[5] = "when everyone started to display FUNKY";
                    info[6] = "POWERS.  The first to be really powerful";
                    info[7] = "was Roddric, and then soon after his";
                    info[8] = "estranged friend KLYDE.  Somehow a FUNK";
                    info[9] = "POWERED WAR began between the two and";
                    info[10] = "KLYDE has had the upper hand, until now.";
                    break;

                case XyGameFighters.Lee:
                    fightName = "Lee";
                    info[0] = "Height - 4ft 7in";
                    info[1] = "Age - 9";
                    info[2] = "Dance Move - Running Man";
                    info[3] = "Super Move - FLYING KICK";
                    info[4] = "Lee moved to Funkyville just over 3 months";
                    info[5] = "ago to live with Max's family as an exchange";
                    info[6] = "student.  Though only 9 years old Lee is already";
                    info[7] = "quite skilled as a xiaolin warrior and has";
                    info[8] = "just been exposed to the FUNK. With Lee's speed";
                    info[9] = "and pure skill he could be the ultimate ally";
                    info[10] = "for Max and Roddric in the FUNK WARS";
                    break;

                case XyGameFighters.Darlene:
                    fightName = "Darlene";
                    info[0] = "Height - 4ft 11in";
                    info[1] = "Age - 12";
                    info[2] = "Dance Move - Soldier Boy";
                    info[3] = "Super Move - POWER HEAL";
                    info[4] = "Darlene is unique, and a bit of a loner.";
                    info[5] = "Her skill and fighting are as unusual";
                    info[6] = "as here clothing.  It's believed she is";
                    info[7] = "the child of a rock climber and a tri-athlete";
                    info[8] = "but no one really knows.  All they know";
                    info[9] = "is she's crazy fast and if you blink the ";
                    info[10] = "fight could be over before it started.";
                    break;

                case XyGameFighters.Jack:
                    fightName = "Jack";
                    info[0] = "Height - 4ft 5in";
                    info[1] = "Age - 9";
                    info[2] = "Dance Move - Head Spin";
                    info[3] = "Super Move - FLYING STARS";
                    info[4] = "Jack is the youngest of the FUNKY Bunch";    
                    info[5] = "and hasn't yet grown into his FUNK FLOW";
                    info[6] = "therefore he makes use of his speed";
                    info[7] = "to gain the upper hand.  Although Jack";
                    info[8] = "is a strong fighter he gets little";
                    info[9] = "respect and no one will even call him";
                    info[10] = "a Ninja.  They simply call him Jack";
                    break;

                case XyGameFighters.Julisa:
                    fightName = "Julisa";
                    info[0] = "Height - 4ft 6in";
                    info[1] = "Age - 11";
                    info[2] = "Dance Move - Team Spirit";
                    info[3] = "Super Move - ULTRA CHEER KICK";
                    info[4] = "Julisa is a kind soul who wants to be a high";
                    info[5] = "school cheerleader over all else.  Though she";
                    info[6] = "hates fighting, she has found herself";
                    info[7] = "caught up in the FUNKY WARS trying to keep";
                    info[8] = "the peace.  Ironically, she might be the cause";
                    info[9] = "because both Roddric and Klyde have secret";
                    info[10] = "feelings for her that neither will admit.";
                    break;

                case XyGameFighters.Mad:
                    info[0] = "Height - UNKNOWN";
                    info[1] = "Age - 30 Days";
                    info[2] = "Dance Move - UNKNOWN";
                    info[3] = "Super Move - UNKNOWN";
                    info[4] = "The emoticons came about as Klyde realized";
                    info[5] = "Roddric and his friends had him greatly";
                    info[6] = "outnumbered. One day before a great battle";
                    info[7] = "Klyde sent Roddric a text with his intense";
                    info[8] = "energy infused in it.  When Roddric";
                    info[9] = "received the text :)  :(  >:(  :0 ";
                    info[10] = "Emotimon was born.";
                    break;

                case XyGameFighters.Max:
                    fightName = "Max";
                    info[0] = "Height - 4ft 9in";
                    info[1] = "Age - 10";
                    info[2] = "Dance Move - Running Man";
                    info[3] = "Super Move - MAXIMUM FIREBALL";
                    info[4] = "Max, Roddric's best friend, is a also a";
                    info[5] = "young fighter in training.  However, he is";
                    info[6] = "only fighting because it's important to";
                    info[7] = "Roddric, and for the audience the FUNKY";
                    info[8] = "battles bring.  Still he may be the best";
                    info[9] = "hope to defeat Klyde and his PUNK ROCKING";
                    info[10] = "quest to destroy the FUNK.";
                    break;

                case XyGameFighters.Klyde:
                    fightName = "Klyde";
                    info[0] = "Height - 4ft 9in";
                    info[1] = "Age - 10";
                    info[2] = "Dance Move - Head Banger";
                    info[3] = "Super Move - ULTRA BLADES";
                    info[4] = "Roddric and Klyde have been at it so long that";
                    info[5] = "they both have forgotten why the so called";
                    info[6] = "FUNKY WAR ever started. Now KYLDE's anti ";
                    info[7] = "FUNK powers cloud his thoughts and nothing";
                    info[8] = "matters to him anymore.  Deep seeded anger";
                    info[9] = "keeps his PUNK ROCKING QUEST alive to ";
                    info[10] = "bring an end to the FUNK forever.";
                    break;                
            }

            // The backdrop covers 800 by 600 around (500, 350). The portrait is drawn at (700,
            // 200) at 100 by 200 with its first flag false, unlike the versus screen, which passes
            // true.
            Alletix.Instance.drawSprite(Alletix.Instance.ui.bkWide, new Color(0, 0, 255, 105), new Vector2(500, 350), new Vector2(800, 600), false, true);
            Alletix.Instance.drawSprite(fighterShots[fighter1Select], new Color(255, 255, 255, 255), new Vector2(700, 200), new Vector2(100, 200), false, true);

            // Text starts at x 130 with both flags false, so these lines are not centered like the
            // title. They are placed from infoCenter, stepping down the screen.
            infoCenter = new Vector2(130, 100);
            colorFade = new Color(255, 255, 255, 255);
            Vector2 infoScale = new Vector2(.5f, .5f);
            Alletix.Instance.drawFont(fightName, new Color(255, 0, 0, 255), new Vector2(500, 110), new Vector2(.9f, .9f), true, true);

            for (int i = 0; i < 11; i++)
            {                
                Alletix.Instance.drawFont(info[i], colorFade, infoCenter, infoScale, false, false);
                infoCenter.Y += 40;
                if (i == 3)
                {
                    colorFade = new Color(255, 255, 0, 200);
                    infoCenter.Y += 60;
                }
            }
            // On confirm, SetGameState is called first and currentScene is set afterwards to the
            // current arcade stage. The next state therefore sees the scene set for the stage in
            // progress when it first runs.
            if (inputState.IsMenuSelect(PlayerOneControl, false))
            {
                SetMenuChangeEffects(true);
                SetGameState(nextState, gameTime);
                currentScene = arcadeState.currentStage;
            }
        }

        /// <summary>
        /// Shows the selected fighter's ending after an arcade run, as seven story lines under the
        /// fighter's name and portrait. On confirm it moves to nextState.
        /// </summary>
        void UpdateArcadeEndStory(GameTime gameTime, XyGameState nextState)
        {
            string fightName = "";
            // Each case fills only indices 0 to 6. The loop below reads exactly those seven.
            string[] info = new string[20];
            Vector2 infoCenter;
            Color colorFade;

            switch ((XyGameFighters)fighter1Select)
            {
                case XyGameFighters.Davis:
                    fightName = "Davis";
                    info[0] = "After defeating Klyde, Davis smirks as";
                    info[1] = "always and says nothing as always. ";
                    info[2] = "Davis and his Bat Lulu have reigned supreme";
                    info[3] = "once again, and with that Davis turns";
                    info[4] = "to leave, and Klyde says as Davis leaves, ";
                    info[5] = "this isn't over.  Again with the same";
                    info[6] = "smirk, Davis fades into the distance.";
                    break;

                case XyGameFighters.Vincent:
                    fightName = "Vincent";
                    info[0] = "Now I am King around here and there will";
                    info[1] = "be NO PUNK, NO FUNK, or ROCK EITHER!";
                    info[2] = "Only silence!  Silence is what Vincent";
                    info[3] = "seeks and now that's what he has,";
                    info[4] = "at least for the moment.";
                    info[5] = "He also has finally gained respect";
                    info[6] = "and won't be picked on anymore.";
                    break;

                case XyGameFighters.Carla:
                    fightName = "Carla";
                    info[0] = "After defeating Klyde, Carla bows to the";
                    info[1] = "empty crowd as if she just won a music";
                    info[2] = "award. Regardless Klyde has been put in";
                    info[3] = " his place for the moment, but will Carla";
                    info[4] = "be the one to wage the FUNKY WAR tomorrow";
                    info[5] = "remains to be seen. Depends on if it's";
                    info[6] = "still the COOL thing to do!";
                    break;

                case XyGameFighters.Darius:
                    fightName = "Darius";
                    info[0] = "After defeating Klyde, Darius says ";
                    info[1] = "That's it, that's all you got.  My grandma";
                    info[2] = "got more skills than that.  You need to work";
                    info[3] = "on your jump shot, and what's with the hair?";
                    info[4] = "Later cuz.  To Darius, this was just another";
                    info[5] = "game and just another competitor.  Shortly after";
                    info[6] = "Darius joins a pick up game as if nothing happened.";
                    break;

                case XyGameFighters.Roddric:
                    fightName = "Roddric";
                    info[0] = "After defeating Klyde the Funky Flow ";
                    info[1] = "is now safe from Klyde's punk rocking";
                    info[2] = "ways, but now Roddric feels a bit empty";
                    info[3] = "as he remembers that he and Klyde were";
                    info[4] = "once friends, but now vicious enemies.  Roddric";
                    info[5] = "then extends his hand to Klyde to help him up,";
                    info[6] = "and just then his phone rings, it's Julisa. ";
                    break;

                case XyGameFighters.Lee:
                    fightName = "Lee";
                    info[0] = "Lee has done it and finally ended the";
                    info[1] = "FUNKY WARS.  But what has all this been for?";
                    info[2] = " This really hasn't been Lee's war,";
                    info[3] = "but Roddric's and Max's war against Klyde.  Now";
                    info[4] = "with his debt of friendship repaid, Lee returns";
                    info[5] = "to China to continue his training to become a full";
                    info[6] = "Xiaolin Monk, but the FUNK still flows within him.";
                    break;

                case XyGameFighters.Darlene:
                    fightName = "Darlene";
                    info[0] = "Without even breaking a sweat its all over";
                    info[1] = "and Darlene has just defeated Klyde in record";
                    info[2] = "time.  Who are you?, Klyde says struggling to his";
                    info[3] = "feet.  You aren't even from around here.";
                    info[4] = "You don't even recognize me do you.";
                    info[5] = "I am Darlie, I just lost alot of weight.";
                    info[6] = "That'll teach ya for picking on big girls.";
                    break;

                case XyGameFighters.Jack:
                    fightName = "Jack";
                    info[0] = "In stunned silence, Jack realizes he just";
                    info[1] = "defeated Klyde and says out loud, now I will";
                    info[2] = "be known as the BLUE NINJA.  Klyde struggles";
                    info[3] = "to his feet and says, little bro you aren't";
                    info[4] = "from Japan and you learned all your ninja skills";
                    info[5] = "from some website.  YOU ARE NOT A NINJA. You";
                    info[6] = "are my little annoying brother JACK. Get over it.";
                    break;

                case XyGameFighters.Max:
                    fightName = "Max";
                    info[0] = "After defeating Klyde, Max looks around";
                    info[1] = "for an audience and there isn't one.  He looks";
                    info[2] = "around for Roddric and he is not around either.";
                    info[3] = "So why did I do all this?  Why all this";
                    info[4] = "fighting then?  With that, Max decides it's";
                    info[5] = "over, no more FUNKY WARS and no more fighting.";
                    info[6] = "He will never use the FUNKY FLOW AGAIN!";
                    break;

                case XyGameFighters.Julisa:
                    fightName = "Julisa";
                    info[0] = "Klyde, why do you keep doing this? Klyde doesn't";
                    info[1] = "respond.  What is wrong with you?  You've got";
                    info[2] = "everyone fighting for what, because you're a wannabe ";
                    info[3] = "PUNK ROCKER guy? Who cares?  Klyde looks up at";
                    info[4] = "Julisa and says, If I won I thought... that";
                    info[5] = "That what? says Julisa.  Let's get outta here";
                    info[6] = "It's creepy like those old video games you play ;)";
                    break;

                case XyGameFighters.Klyde:
                    fightName = "Klyde";
                    info[0] = "Klyde stands over a defeated Roddric";
                    info[1] = "and for the first time in a while Klyde";
                    info[2] = "breaks a smile.  He'd achieved his goal ";
                    info[3] = "to end the FUNKY FLOW, but something is wrong.";
                    info[4] = "Nothing has happened.  It appears FUNK and";
                    info[5] = "PUNK can coexist and don't cancel each other";
                    info[6] = "out, so does his quest continue?";
                    break;
                case XyGameFighters.Mad:
                    fightName = "Emotimon";
                    info[0] = "In defeating Klyde, the created have";
                    info[1] = "defeated the creator.  Why they have";
                    info[2] = "chosen to turn against Klyde is unknown.";
                    info[3] = "Not much is known about their very ";
                    info[4] = "existence now that the PUNK ROCKER";
                    info[5] = "energy from Klyde has been suppressed.";
                    info[6] = "Do the emoticons now cease to exist?";
                    break;
            }

            // The ending text starts lower than the pre-story text, at y 300. It has no stat
            // block, so its seven lines fall at y 300, 340 and so on up to 540, in a light yellow
            // at full alpha.
            infoCenter = new Vector2(130, 300);
            colorFade = new Color(255, 255, 105, 255);
            Vector2 infoScale = new Vector2(.5f, .5f);

            Alletix.Instance.drawSprite(Alletix.Instance.ui.bkWide, new Color(0, 0, 255, 105), new Vector2(500, 350), new Vector2(800, 600), false, true);
            Alletix.Instance.drawSprite(fighterShots[fighter1Select], new Color(255, 255, 255, 255), new Vector2(700, 200), new Vector2(100, 200), false, true);
                        
            Alletix.Instance.drawFont(fightName, new Color(255, 0, 0, 255), new Vector2(500, 110), new Vector2(.9f, .9f), true, true);

            for (int i = 0; i < 7; i++)
            {
                Alletix.Instance.drawFont(info[i], colorFade, infoCenter, infoScale, false, false);
                infoCenter.Y += 40;
            }
            // Music is stopped only when this screen leads to credits and CurrentMusic is set.
            // When it leads anywhere else, the current track keeps playing.
            if (inputState.IsMenuSelect(PlayerOneControl, false))
            {
                SetMenuChangeEffects(true);
                SetGameState(nextState, gameTime);
                if (nextState == XyGameState.eArcadeCredits && CurrentMusic != null)
                    Alletix.Instance.Audio.StopMusic();
            }            
        }

        /// <summary>
        /// Shows the final arcade tally and a score scaled by difficulty. On confirm it stores that
        /// scaled score, saves, and moves to nextState.
        /// </summary>
        void UpdateArcadeDisplayScore(GameTime gameTime, XyGameState nextState)
        {
            Alletix.Instance.drawSprite(Alletix.Instance.ui.bkWide, new Color(0, 0, 255, 105), 
                new Vector2(512, 350), new Vector2(800, 600), false, true);

            Alletix.Instance.drawFont("YOU WIN", Color.Yellow, new Vector2(512, 100), 
                new Vector2(.85f, .85f), true, true);
            Alletix.Instance.drawFont("GAME OVER", Color.Red, new Vector2(512, 200), 
                new Vector2(.75f, .75f), true, true);

            // The five score lines step down by 70 from y 280, at 280, 350, 420, 490 and 560.
            Vector2 gameScoreCenter = new Vector2(512, 280);
            Alletix.Instance.drawFont("Health Taken " + arcadeState.healthTaken, 
                Color.CornflowerBlue, gameScoreCenter, new Vector2(.55f, .55f), true, true);
            gameScoreCenter.Y += 70;
            Alletix.Instance.drawFont("Health Lost " + arcadeState.healthLost, 
                Color.CornflowerBlue, gameScoreCenter, new Vector2(.55f, .55f), true, true);
            gameScoreCenter.Y += 70;
            Alletix.Instance.drawFont("Funky Points " + arcadeState.funkyPoints, 
                Color.CornflowerBlue, gameScoreCenter, new Vector2(.55f, .55f), true, true);
            gameScoreCenter.Y += 70;
            Alletix.Instance.drawFont("Difficulty " + _Difficulty, 
                Color.Red, gameScoreCenter, new Vector2(.55f, .55f), true, true);
            gameScoreCenter.Y += 70;
            // The score shown is computed on the fly and not stored, so redrawing every frame does
            // not compound it. For example, a score of 1200 at difficulty 3 is shown as 3600 on
            // each frame.
            Alletix.Instance.drawFont("Your SCORE " + (arcadeState.score * _Difficulty), 
                Color.Red, gameScoreCenter, new Vector2(.75f, .75f), true, true);
            gameScoreCenter.Y += 70;

            if (inputState.IsMenuSelect(PlayerOneControl, false))
            {
                // The scaling is applied to arcadeState.score only once, on the frame select is
                // pressed. It happens before AddScore, so the stored value matches what was shown,
                // 3600 in the example above.
                arcadeState.score *= _Difficulty;
                // SetSaveData is called after AddScore and before the state change, with the
                // scaled score already passed to AddScore.
                AddScore(arcadeState.score, true);
                SetSaveData();
                SetGameState(nextState, gameTime);
                // The completion sound and the music stop apply only when nextState is credits.
                // Unlike the other screens, this one does not call SetMenuChangeEffects on
                // confirm.
                if (nextState == XyGameState.eArcadeCredits)
                {
                    Alletix.Instance.Audio.PlaySound("FullComplete");
                    if (CurrentMusic != null)
                        Alletix.Instance.Audio.StopMusic();
                }
            }
        }

        /// <summary>
        /// Shows the credits art with a closing line until player one confirms, then moves to
        /// nextState.
        /// </summary>
        void UpdateArcadeEndCredits(GameTime gameTime, XyGameState nextState)
        {
            // The credits image is drawn from the top-left origin at 1000 by 700 with both flags
            // false, unlike the centered panels on the other screens.
            Alletix.Instance.drawSprite(Alletix.Instance.ui.credits, 
                new Color(255, 255, 255, 255), new Vector2(0, 0), new Vector2(1000, 700), false, false);

            Alletix.Instance.drawFont("Thanks for Play'n!", Color.Yellow, new Vector2(512, 550), 
                new Vector2(.75f, .75f), true, true);
            // The only exit from this screen is player one's menu select. It plays the menu change
            // effects and hands control to whatever state the caller passed in.
            if (inputState.IsMenuSelect(PlayerOneControl, false))
            {
                SetMenuChangeEffects(true);
                SetGameState(nextState, gameTime);
            }            
        }
    }
}
