using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Shared;
using Xunit;

namespace ToyBlast.Tests
{
    /// <summary>
    /// One running game for the whole test run, made as Activity1.OnCreate makes it, on a thread of
    /// its own; tests hand work to that thread and advance it frame by frame.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        readonly BlockingCollection<(Action, TaskCompletionSource)> work = new BlockingCollection<(Action, TaskCompletionSource)>();
        readonly Thread thread;
        public Activity1 Activity;
        public Start Game;

        public GameFixture()
        {
            Environment.SetEnvironmentVariable("ALSOFT_DRIVERS", "null");
            // No server answers here unless a test starts the server stand-in.
            Environment.SetEnvironmentVariable("TOYBLAST_SERVER_URL", "http://127.0.0.1:9/");
            Environment.SetEnvironmentVariable("TOYBLAST_DATA", Path.Combine(Path.GetTempPath(), "toyblast-tests-" + Guid.NewGuid().ToString("N")));
            thread = new Thread(() =>
            {
                foreach ((Action action, TaskCompletionSource done) in work.GetConsumingEnumerable())
                {
                    try { action(); done.SetResult(); }
                    catch (Exception e) { done.SetException(e); }
                }
            });
            thread.Start();
            Do(Create);
            Until(() => ScreenManager.updateableGameScreen == MainPage.Instance || ScreenManager.updateableGameScreen == RatePopUp.Instance, 1200);
        }

        // What OnCreate does before game.Run(), whose loop is replaced by RunOneFrame.
        void Create()
        {
            Activity = new Activity1();
            Activity1._instance = Activity;
            typeof(Microsoft.Xna.Framework.AndroidGameActivity).GetField("Current", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Activity);
            new DBHelper.DatabaseHelperClass().CreateDatabase();
            Game = new Start();
            Activity.SetContentView(null);
            Call(Activity, "CreateAd");
            Call(Activity, "IronSourceInitialize");
            Step();
        }

        // DesktopGL hands work from other threads (the splash loader's textures) to the game
        // thread only inside Game.Run's loop, so each frame runs that queue too.
        static readonly MethodInfo runQueued = typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading").GetMethod("Run", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

        void Step()
        {
            Game.RunOneFrame();
            runQueued.Invoke(null, null);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
        }

        public void Do(Action action)
        {
            TaskCompletionSource done = new TaskCompletionSource();
            work.Add((action, done));
            done.Task.GetAwaiter().GetResult();
        }

        public T Get<T>(Func<T> read)
        {
            T value = default(T);
            Do(() => value = read());
            return value;
        }

        public void Frames(int count)
        {
            Do(() =>
            {
                for (int i = 0; i < count; i++)
                {
                    Step();
                }
            });
        }

        /// <summary>Runs frames until the condition holds; fails after maxFrames.</summary>
        public void Until(Func<bool> condition, int maxFrames = 900)
        {
            bool met = false;
            Do(() =>
            {
                for (int i = 0; i < maxFrames && !(met = condition()); i++)
                {
                    Step();
                }
            });
            Assert.True(met, "condition not met in " + maxFrames + " frames");
        }

        // The touch-screen stand-in that SetContentView added to the game.
        Android.TouchScreen Touch => Game.Components.OfType<Android.TouchScreen>().First();

        // A point of the 480x800 game screen in window pixels.
        static Vector2 Window(float x, float y)
        {
            ScreenManager sm = ScreenManager._instance;
            MyCamera.Camera2D camera = (MyCamera.Camera2D)typeof(ScreenManager).GetField("_camera", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(sm);
            return Vector2.Transform(new Vector2(x, y), camera.GetViewMatrix()) + new Vector2(sm.GraphicsDevice.Viewport.X, sm.GraphicsDevice.Viewport.Y);
        }

        /// <summary>The colour drawn at a point of the game screen by the next frame.</summary>
        public Color Pixel(float x, float y)
        {
            return Get(() =>
            {
                Step();
                Vector2 window = Window(x, y);
                Color[] pixel = new Color[1];
                Game.GraphicsDevice.GetBackBufferData(new Rectangle((int)window.X, (int)window.Y, 1, 1), pixel, 0, 1);
                return pixel[0];
            });
        }

        /// <summary>A finger tap at a point of the 480x800 game screen, through the touch screen.</summary>
        public void Tap(float x, float y)
        {
            Do(() =>
            {
                Vector2 window = Window(x, y);
                Touch.Feed(true, window);
                Touch.Feed(false, window);
                Step();
            });
        }

        /// <summary>A key pressed and let go in the game window, through the touch screen's keys.</summary>
        public void Press(Microsoft.Xna.Framework.Input.Keys key)
        {
            Do(() =>
            {
                Touch.Feed(new Microsoft.Xna.Framework.Input.KeyboardState(key));
                Touch.Feed(new Microsoft.Xna.Framework.Input.KeyboardState());
                Step();
            });
        }

        public void Dispose()
        {
            work.CompleteAdding();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
