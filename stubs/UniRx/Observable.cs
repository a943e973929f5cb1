// Stand-in for UniRx's Observable.Timer, Subscribe and AddTo (not the library); time is game time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public static class Observable
    {
        /// <summary>
        /// Gives 0 once, on the first frame after the subscription at which dueTime of game time has passed.
        /// </summary>
        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return new TimerObservable((float)dueTime.TotalSeconds);
        }

        sealed class TimerObservable : IObservable<long>
        {
            readonly float seconds;

            public TimerObservable(float seconds)
            {
                this.seconds = seconds;
            }

            public IDisposable Subscribe(IObserver<long> observer)
            {
                return GameTimer.Start(seconds, () =>
                {
                    observer.OnNext(0);
                    observer.OnCompleted();
                });
            }
        }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new Observer<T>(onNext));
        }

        sealed class Observer<T> : IObserver<T>
        {
            readonly Action<T> onNext;

            public Observer(Action<T> onNext)
            {
                this.onNext = onNext;
            }

            public void OnNext(T value)
            {
                onNext(value);
            }

            public void OnError(Exception error)
            {
                throw error;
            }

            public void OnCompleted()
            {
            }
        }
    }

    public static class DisposableExtensions
    {
        /// <summary>
        /// Disposes the disposable when gameObject is destroyed.
        /// </summary>
        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            // Disposal here waits for the next Tick that finds the owner destroyed, whereas UniRx
            // disposes from the object's OnDestroy. Because Update checks owners first, a timer
            // whose owner has gone is disposed in that Tick before it can fire.
            GameTimer.Owned.Add((disposable, gameObject));
            return disposable;
        }
    }

    sealed class GameTimer : IDisposable
    {
        static readonly List<GameTimer> timers = new List<GameTimer>();
        internal static readonly List<(IDisposable disposable, GameObject owner)> Owned = new List<(IDisposable, GameObject)>();
        float left;
        readonly int frame;
        readonly Action action;
        bool disposed;

        static GameTimer()
        {
            EngineLoop.Tick += Update;
            EngineLoop.Resetting += () =>
            {
                timers.Clear();
                Owned.Clear();
            };
        }

        GameTimer(float seconds, Action action)
        {
            left = seconds;
            frame = Time.frameCount;
            this.action = action;
        }

        internal static GameTimer Start(float seconds, Action action)
        {
            var timer = new GameTimer(seconds, action);
            timers.Add(timer);
            return timer;
        }

        public void Dispose()
        {
            disposed = true;
            timers.Remove(this);
        }

        static void Update()
        {
            foreach (var item in Owned.ToArray())
            {
                if (item.owner == null)
                {
                    Owned.Remove(item);
                    item.disposable.Dispose();
                }
            }
            foreach (var timer in timers.ToArray())
            {
                if (!timer.disposed && timer.frame != Time.frameCount && (timer.left -= Time.deltaTime) <= 0)
                {
                    timer.Dispose();
                    timer.action();
                }
            }
        }
    }
}
