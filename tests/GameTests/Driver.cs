using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework.Input;
using MelsaRo;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("ByName", "GameTests")]

/// <summary>Test classes run in the order of their names; the game's quit comes last.</summary>
public class ByName : ITestCollectionOrderer
{
    public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
    {
        return System.Linq.Enumerable.OrderBy(collections, c => c.DisplayName, StringComparer.Ordinal);
    }
}

/// <summary>
/// Runs the one game of this test process, as Program.Main makes it, on a thread of its own
/// (the OpenGL device belongs to it), one frame at a time, with the keys a test holds down.
/// </summary>
public static class Driver
{
    static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
    static XyFunkyPunch game;
    static bool exited;
    static Thread thread;
    public static readonly string SaveRoot = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

    public static void Run(Action<XyFunkyPunch> test)
    {
        lock (work)
        {
            if (thread == null)
            {
                thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
                thread.Start();
            }
            if (game == null || exited)
                Post(() =>
                {
                    Assert.False(exited, "the game has quit");
                    Directory.SetCurrentDirectory(AppContext.BaseDirectory);
                    Environment.SetEnvironmentVariable("GAME_SAVE_ROOT", SaveRoot);
                    game = new XyFunkyPunch();
                    game.Exiting += (s, e) => exited = true;
                    game.RunOneFrame();
                });
        }
        Post(() => test(game));
    }

    static void Post(Action a)
    {
        Exception error = null;
        using (var done = new ManualResetEventSlim())
        {
            work.Add(() => { try { a(); } catch (Exception e) { error = e; } done.Set(); });
            done.Wait();
        }
        if (error != null)
            ExceptionDispatchInfo.Capture(error).Throw();
    }

    static readonly MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);

    /// <summary>The keys the keyboard holds down from now on.</summary>
    public static void SetKeys(params Keys[] keys)
    {
        setKeys.Invoke(null, new object[] { new List<Keys>(keys) });
    }

    /// <summary>One frame with these keys down.</summary>
    public static void Frame(this XyFunkyPunch g, params Keys[] keys)
    {
        SetKeys(keys);
        g.RunOneFrame();
    }

    /// <summary>A key pressed for one frame and let go for the next.</summary>
    public static void Press(this XyFunkyPunch g, Keys key)
    {
        g.Frame(key);
        g.Frame();
    }

    /// <summary>Frames (with the keys down) until the condition holds; false after maxFrames.</summary>
    public static bool Until(this XyFunkyPunch g, Func<bool> condition, int maxFrames, params Keys[] keys)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (condition())
                return true;
            g.Frame(keys);
        }
        return condition();
    }

    static FieldInfo FieldOf(Type t, string name)
    {
        for (; t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            if (f != null) return f;
        }
        throw new MissingFieldException(name);
    }

    public static T Get<T>(this object o, string name)
    {
        return (T)FieldOf(o.GetType(), name).GetValue(o);
    }

    public static void Set(this object o, string name, object value)
    {
        FieldOf(o.GetType(), name).SetValue(o, value);
    }

    public static object Call(this object o, string name, params object[] args)
    {
        return o.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
    }

    public static XyGameState State(this XyFunkyPunch g)
    {
        return g.Get<XyGameState>("gameState");
    }

    /// <summary>From the title on to the main menu the way a player gets there; a game left
    /// elsewhere by an earlier test is first put back on the main menu.</summary>
    public static void ToMainMenu(this XyFunkyPunch g)
    {
        g.Frame();
        if (g.State() != XyGameState.eCoverDraw && g.State() != XyGameState.eMainMenu && !g.State().ToString().Contains("Splash") && g.State() != XyGameState.eGame1Load)
        {
            ALLETIX.Alletix.Instance.timings.paused = false;
            g.Call("SetGameState", XyGameState.eMainMenu, new Microsoft.Xna.Framework.GameTime());
        }
        Assert.True(g.Until(() => g.State() == XyGameState.eCoverDraw || g.State() == XyGameState.eMainMenu, 600), "title screen not reached: " + g.State());
        if (g.State() == XyGameState.eCoverDraw)
            g.Press(Keys.Enter);
        Assert.Equal(XyGameState.eMainMenu, g.State());
    }
}
