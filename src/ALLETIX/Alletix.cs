/*
 * Holds engine-wide state reached through the lazily created Alletix.Instance: timing, graphics
 * settings, UI resources, diagnostics and audio. Init runs once from the constructor. Device and
 * content must be assigned before InitFonts, InitUI or LoadAudio, and InitFonts must run before
 * any draw helper. Each frame UpdateFPS turns the game clock into timings.actualDelta, a step
 * measured in 30 fps frames and scaled by the speed modifier and the slow-time phases, which
 * movement code reads. The draw helpers map normalized positions to screen pixels and open and
 * close their own sprite batch on every call.
 */
using System;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace ALLETIX
{
	public enum XyReturn
	{
		eBadFile,
		eOk
	}

	public struct XyTimeStruct
	{
		public float fixedTimeStep;
		public float deltaTime;
		public float chopTime;
		public float interpolant;
		public float frameAccumulator;
		public float hitplay;
	}
	public class Alletix
	{
		/// <summary>
		/// Multiplies every unpaused step in UpdateFPS, so the game runs 13% faster than the 30 fps
		/// baseline alone would give.
		/// </summary>
		public float gameSpeedModifier = 1.13f;
		public XyTimings timings;
		public XyGraphics graphics;
		public XyUI ui;
		public XyBuildType buildType;
		public XyDiagnostics diagnostics;
		public XyAudio Audio;
		public GraphicsDevice device;
		public ContentManager content;
		private static Alletix instance;
		private Random random = new Random();
		public GameTime gameTime;
		public bool sendPlayer1State = false;
		public bool sendPlayer2State = false;
		

		// Singleton really only makes sense if there is a global message passing interface.
		// Singleton don't like multithreaded applications.
		private Alletix()
		{
			// Any variables that get initialized in the constructor are only done once thanks to the singleton
			Init();
		}

		/// <summary>
		/// Calling this again replaces the stopwatch, so GetTime restarts from zero and stored
		/// slow-time start marks no longer line up with it.
		/// </summary>
		public void Init()
		{
			timings.stopWatch = new Stopwatch();
			timings.stopWatch.Start();
			// Steps are counted against this rate, so one 1/30 s tick gives a base step of 1.0
			// before the speed modifier.
			timings.fpsBaseLine = 30;

			graphics.fullscreen = false;
			graphics.windowedWidth = 1280;
			graphics.windowedHeight = 720;

			graphics.useVertexSkinning = true;
			// Vertex buffers follow the skinning flag, so turning skinning off also turns off
			// vertex buffers.
			graphics.useVBuffers = graphics.useVertexSkinning;
			graphics.fullscreen = true;

			graphics.fullScreenWidth = 1280;
			graphics.fullScreenHeight = 720;

			diagnostics.fps = 0;
			diagnostics.total = 0;

			Audio = new XyAudio();

			graphics.fov = 45;
			graphics.near = 1;
			graphics.far = 1000;

			timings.paused = false;
		}

		/// <summary>
		/// Needs device set first; every draw helper uses the sprite batch and font created here.
		/// </summary>
		public void InitFonts()
		{
			ui.spriteBatch = new SpriteBatch(device);
			ui.font = content.Load<SpriteFont>("Content/menufont");
		}

		public void InitUI()
		{
			ui.bk = content.Load<Texture2D>("Content/ui/BKWide");
			ui.bkWide = content.Load<Texture2D>("Content/ui/BKDoubleWide");
			ui.bkTall = content.Load<Texture2D>("Content/ui/BKTall");
			ui.controls = content.Load<Texture2D>("Content/ui/Controls");
			ui.credits = content.Load<Texture2D>("Content/ui/First4");
		}

		public void LoadAudio()
		{
			Audio.LoadAll(content);
		}

		/// <summary>
		/// Seconds since the stopwatch started, at millisecond resolution; the slow-time deadlines
		/// compare against this clock.
		/// </summary>
		public float GetTime()
		{
			return timings.stopWatch.ElapsedMilliseconds * 0.001f;
		}

		// Update FPS
		public void UpdateFPS(GameWindow Window)
		{
			// While paused the step is zero, and neither the frame counter nor the one-second
			// total advances.
			if (timings.paused)
			{
				timings.actualDelta = 0.0f;
				return;
			}

			// Determine the actual delta
			float delta = (float)gameTime.ElapsedGameTime.TotalSeconds;
			diagnostics.total += delta;
			// Keeps only the fractional second, so a 1.25 s stall counts as 0.25 s. At 60 fps,
			// 0.0167 s becomes 0.5 after the baseline and about 0.565 after the speed modifier.
			delta = delta - (int)delta;

			timings.actualDelta = delta * timings.fpsBaseLine;

			timings.actualDelta *= gameSpeedModifier;

			// About once per second of game time the frame count is published to curFps and reset,
			// and a step above 2.5 that falls on that frame is dropped to zero.
			if (diagnostics.total >= 1)
			{
				if (timings.actualDelta > 2.5f)
				{
					timings.actualDelta = 0;
				}
				diagnostics.curFps = diagnostics.fps;
				diagnostics.fps = 0;
				diagnostics.total = 0;
			}

			// Pre-slow scales the step by its own modifier. Once its length has passed, it hands
			// over to slow time starting now, which then uses whatever slowTimeModifier and
			// slowTimeLength are stored.
			if (timings.preSlowTime)
			{
				timings.actualDelta *= timings.preSlowTimeModifier;

				if ((timings.preSlowTimeStart + timings.preSlowTimeLength) < Instance.GetTime())
				{
					timings.preSlowTime = false;
					timings.isSlowTime = true;
					timings.slowTimeStart = Instance.GetTime();
				}
			}
			else if (timings.isSlowTime)
			{
				timings.actualDelta *= timings.slowTimeModifier;

				// Ending slow time also clears the flag set by SetSuperMoveSlowTime.
				if ((timings.slowTimeStart + timings.slowTimeLength) < Instance.GetTime())
				{
					timings.isSlowTime = false;
					timings.isSuperMoveSlowTime = false;
				}
			}

			diagnostics.fps++;
		}

		/// <summary>
		/// A request made while pre-slow is running is ignored, so the first length and modifier
		/// stay in force until it expires.
		/// </summary>
		public void SetPreSlowTime(float length, float mod)
		{
			if (timings.preSlowTime)
			{
				return;
			}
			timings.preSlowTime = true;
			timings.preSlowTimeModifier = mod;
			timings.preSlowTimeStart = Instance.GetTime();
			timings.preSlowTimeLength = length;
		}

		/// <summary>
		/// Enters slow time directly without the pre-slow phase; it is ignored while slow time is
		/// already active.
		/// </summary>
		public void SetSlowTime(float length, float mod)
		{
			if (timings.isSlowTime)
			{
				return;
			}
			timings.isSlowTime = true;
			timings.slowTimeModifier = mod;
			timings.slowTimeStart = Instance.GetTime();
			timings.slowTimeLength = length;
		}
		public void SetSuperMoveSlowTime()
		{
			timings.isSuperMoveSlowTime = true;
		}

		// Singleton Instance
		public static Alletix Instance
		{
			get
			{
				// The first access builds the instance, which runs Init.
				if (instance == null)
				{
					instance = new Alletix();
				}
				return instance;
			}
		}

		//ALL THE DAMN DRAW FUNCTIONS YAY!
		public void drawFont(string text, Color color, Vector2 pos, Vector2 size, bool shadowed, bool centered)
		{
			// A null string returns before the batch is opened.
			if (text == null)
				return;

			// Position and size are fractions scaled by skew and screen size: with skewWidth 1 and
			// width 1280, pos.X 0.5 lands at pixel 640.
			Vector2 tPos = new Vector2(pos.X * graphics.skewWidth * graphics.width,
				pos.Y * graphics.skewHeight * graphics.height);
			Vector2 tSize = new Vector2(size.X * graphics.skewWidth * graphics.width,
				size.Y * graphics.skewHeight * graphics.height);

			ui.spriteBatch.Begin();

			// The shadow is a 2-unit offset scaled the same way. It is drawn in black before the
			// main text so the text covers it.
			Vector2 offset = new Vector2(2 * graphics.skewWidth * graphics.width,
				2 * graphics.skewHeight * graphics.height);
			// tSize is passed as the text scale, so the measured string is multiplied by it to get
			// the drawn size used for centering.
			Vector2 fontSize = ui.font.MeasureString(text) * tSize;
			//if it's supposed to be centered make it so
			if (centered == true)
			{
				tPos -= fontSize * 0.5f;
			}
			if (shadowed == true)
			{
				ui.spriteBatch.DrawString(ui.font, text, tPos + offset, new Color(0, 0, 0, 255), 0,
					new Vector2(), tSize,
					SpriteEffects.None, 0);
			}
			ui.spriteBatch.DrawString(ui.font, text, tPos, color, 0,
				new Vector2(), tSize,
				SpriteEffects.None, 0);

			color = new Color(192, 192, 192, 255);

			ui.spriteBatch.End();
		}
		/// <summary>
		/// Here size is the destination size in the same scaled units, not a scale factor, and the
		/// rectangle truncates to whole pixels.
		/// </summary>
		public void drawSprite(Texture2D texture, Color color, Vector2 pos, Vector2 size, bool shadowed, bool centered)
		{
			Vector2 tPos = new Vector2(pos.X * graphics.skewWidth * graphics.width,
				pos.Y * graphics.skewHeight * graphics.height);
			Vector2 tSize = new Vector2(size.X * graphics.skewWidth * graphics.width,
				size.Y * graphics.skewHeight * graphics.height);
			//if it's supposed to be centered make it so
			if (centered == true)
			{
				tPos.X -= tSize.X * 0.5f;
				tPos.Y -= tSize.Y * 0.5f;
			}
			Rectangle DestinationRectangle = new Rectangle((int)tPos.X, (int)tPos.Y, (int)tSize.X, (int)tSize.Y);
			ui.spriteBatch.Begin();

			ui.spriteBatch.Draw(texture, DestinationRectangle, null, color);

			ui.spriteBatch.End();
		}
		public void drawSpriteRect(Texture2D texture, Color color, Vector2 pos,
			Vector2 size, bool shadowed, bool centered, Vector4 range)
		{
			Vector2 tPos = new Vector2(pos.X * graphics.skewWidth * graphics.width,
				pos.Y * graphics.skewHeight * graphics.height);
			Vector2 tSize = new Vector2(size.X * graphics.skewWidth * graphics.width,
				size.Y * graphics.skewHeight * graphics.height);
			//if it's supposed to be centered make it so
			if (centered == true)
			{
				tPos.X -= tSize.X * 0.5f;
				tPos.Y -= tSize.Y * 0.5f;
			}
			Rectangle DestinationRectangle = new Rectangle((int)tPos.X, (int)tPos.Y, (int)tSize.X, (int)tSize.Y);
			// range holds the source region in texture pixels as x, y, width and height.
			Rectangle SourceRectangle = new Rectangle((int)range.X, (int)range.Y, (int)range.Z, (int)range.W);

			ui.spriteBatch.Begin();

			ui.spriteBatch.Draw(texture, DestinationRectangle, SourceRectangle, color);

			ui.spriteBatch.End();
		}

		public int LoadSound(string sound)
		{
			return -1;
		}
		public bool PlaySound(int sound)
		{
			return false;
		}

		public int GetRandomNumber(int range)
		{
			return (random.Next(range));
		}

		/// <summary>
		/// Draws again whenever the value matches one of the first nbr entries of i, which is when
		/// good is set. At least one value in [0, range) must be outside that list, or the loop
		/// does not end.
		/// </summary>
		public int GetRandomNumber(int range, int[] i, int nbr)
		{
			int val = 0;
			bool good = true;
			do
			{
				good = false;
				val = random.Next(range);
				for (int j = 0; j < nbr; j++)
				{
					if (i[j] == val)
					{
						good = true;
						break;
					}
				}
			}
			while (good == true);

			return val;
		}

		public void ResetTimings()
		{
			timings.currentTimer = 0;
			timings.timeLoading = 0;
			timings.timeParsing = 0;
			timings.timeInitingBuffers = 0;
			timings.timeLoadingTextures = 0;
		}
		/// <summary>
		/// Every timer type shares one start mark, so a second StartTimer before the matching
		/// EndTimer moves it.
		/// </summary>
		public void StartTimer(XyTimerType i)
		{
			timings.currentTimer = GetTime();
		}
		/// <summary>
		/// Adds the time since the last StartTimer to the chosen total, so repeated pairs
		/// accumulate until ResetTimings.
		/// </summary>
		public void EndTimer(XyTimerType i)
		{
			switch(i)
			{
				case XyTimerType.TimeLoading:
					timings.timeLoading += GetTime() - timings.currentTimer;
					break;
				case XyTimerType.TimeParsing:
					timings.timeParsing += GetTime() - timings.currentTimer;
					break;
				case XyTimerType.TimeInitingBuffer:
					timings.timeInitingBuffers += GetTime() - timings.currentTimer;
					break;
				case XyTimerType.TimeLoadingTextures:
					timings.timeLoadingTextures += GetTime() - timings.currentTimer;
					break;
				default:
					break;
			}
		}
	}
}
