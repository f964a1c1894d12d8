/*
 * Defines plain containers for game, fighter, selection and time state, plus FP_Player, which
 * copies a fighter's position, animation, health and energy into its own fields and back.
 * UpdateFromLocalFighter reads from the attached Fighter and UpdateToLocalFighter writes the
 * stored values onto it. Both do nothing while Fighter is null.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using ALLETIX;

namespace MelsaRo
{
	public class FP_GAME_STATE
	{
		//4 bytes
		public Int32 newState;
		//4 bytes
		public float oldState;

		public FP_GAME_STATE()
		{

		}
	}

	public class FP_FIGHTER_STATE
	{
		public bool UsePosAnim = false;

		public Vector3 Position;
		//4 bytes
		public Int32 Anim;
		//4 bytes
		public float AnimTime;

		public bool InBlockBreaker = false;

		public Vector3 HitPos;

		public Int32 PosAnim;
		public float PosAnimTime;

		public float Health;
		//4 bytes
		public float Energy;
		//4 bytes

		public Int16 Index;//2 bytes

		public FP_FIGHTER_STATE()
		{
		}
	}

	public class FP_FIGHTER_SELECT
	{
		public Int32 UIFighterSelect;
		public bool UIFighterSelected;

		public Int32 UISceneSelect;
		public bool UISceneSelected = false;

		public bool UIFighterReady;

		public FP_FIGHTER_SELECT()
		{
		}
	}

	public class FP_GAME_TIME_STATE
	{
		public bool isSlowTime;
		public bool isSuperMoveSlowTime;
		public float slowTimeStart;
		public float slowTimeLength;
		public float slowTimeModifier;

		public Int32 index;

		public FP_GAME_TIME_STATE()
		{

		}
	}

	class FP_Player
	{
		public bool GameCreator;

		public Fighter Fighter;

		public Vector3 Position;
		public float AnimTime;
		public int Animation;
		public float Health;
		public float Energy;

		public char UIFighterSelect;
		public bool UIFighterSelected;

		/// <summary>
		/// Starts the player at the origin with animation 0 and 100 health and energy; Fighter
		/// stays null until it is assigned.
		/// </summary>
		public FP_Player(int gamerIndex, ContentManager content, bool gameCreator)
		{
			GameCreator = gameCreator;

			Position = new Vector3(0, 0, 0);
			AnimTime = 0;
			Animation = 0;
			Health = 100;
			Energy = 100;
		}

		/// <summary>
		/// Takes a snapshot of the fighter's live position, animation set and time, health and
		/// energy.
		/// </summary>
		public void UpdateFromLocalFighter()
		{
			if (Fighter != null)
			{
				Position = Fighter.posOrient.position;
				Animation = Fighter.animContainer.currentSet;
				AnimTime = Fighter.animContainer.time;
				Health = Fighter.GameStats.health;
				Energy = Fighter.GameStats.energy;
			}
		}
		/// <summary>
		/// Overwrites the fighter's live values, so the stored fields must already hold the
		/// intended state before this is called.
		/// </summary>
		public void UpdateToLocalFighter()
		{
			if (Fighter != null)
			{
				Fighter.posOrient.position = Position;
				Fighter.animContainer.currentSet = Animation;
				Fighter.animContainer.time = AnimTime;
				Fighter.GameStats.health = Health;
				Fighter.GameStats.energy = Energy;
			}
		}
	}
}
