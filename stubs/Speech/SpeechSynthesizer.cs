// Stand-in for System.Speech.Synthesis (Mono has no System.Speech): a synthesizer that "speaks" for a
// time growing with the text length, with the states and events of the real one. Nothing is heard.
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;

namespace System.Speech.Synthesis
{
    public enum SynthesizerState
    {
        Ready = 0,
        Speaking = 1,
        Paused = 2
    }

    public class SpeakStartedEventArgs : AsyncCompletedEventArgs
    {
        internal SpeakStartedEventArgs() : base(null, false, null) { }
    }

    public class SpeakCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SpeakCompletedEventArgs(bool cancelled) : base(null, cancelled, null) { }
    }

    public sealed class SpeechSynthesizer : IDisposable
    {
        /// <summary>Speaking time per character, and the longest a text takes.</summary>
        private const int MillisecondsPerCharacter = 60, MaxMilliseconds = 20000;

        private readonly object sync = new object();
        private readonly Queue<string> queue = new Queue<string>();
        private readonly Timer timer;
        private SynchronizationContext context;
        private int remaining;
        private DateTime resumedAt;

        public SpeechSynthesizer() { timer = new Timer(_ => Finish(false)); }

        public SynthesizerState State { get; private set; }
        public int Volume { get; set; } = 100;
        public int Rate { get; set; }

        /// <summary>The text last started speaking (for a viewer; not part of the real API).</summary>
        public string LastSpokenText { get; private set; }

        public event EventHandler<SpeakStartedEventArgs> SpeakStarted;
        public event EventHandler<SpeakCompletedEventArgs> SpeakCompleted;

        /// <summary>Queues the text; it is spoken after those queued before it.</summary>
        public void SpeakAsync(string textToSpeak)
        {
            lock (sync)
            {
                // Events go to the caller's thread (the UI thread in a WinForms host), as in System.Speech.
                context = SynchronizationContext.Current;
                queue.Enqueue(textToSpeak ?? "");
                if (State == SynthesizerState.Ready) StartNext();
            }
        }

        public void Pause()
        {
            lock (sync)
            {
                if (State != SynthesizerState.Speaking) return;
                timer.Change(Timeout.Infinite, Timeout.Infinite);
                remaining = Math.Max(0, remaining - (int)(DateTime.UtcNow - resumedAt).TotalMilliseconds);
                State = SynthesizerState.Paused;
            }
        }

        public void Resume()
        {
            lock (sync)
            {
                if (State != SynthesizerState.Paused) return;
                State = SynthesizerState.Speaking;
                resumedAt = DateTime.UtcNow;
                timer.Change(remaining, Timeout.Infinite);
            }
        }

        public void SpeakAsyncCancelAll()
        {
            lock (sync)
            {
                queue.Clear();
                if (State != SynthesizerState.Ready) Finish(true);
            }
        }

        public void Dispose()
        {
            lock (sync)
            {
                queue.Clear();
                State = SynthesizerState.Ready;
                timer.Dispose();
            }
        }

        private void StartNext()
        {
            LastSpokenText = queue.Dequeue();
            State = SynthesizerState.Speaking;
            remaining = Math.Min(MaxMilliseconds, LastSpokenText.Length * MillisecondsPerCharacter);
            resumedAt = DateTime.UtcNow;
            timer.Change(remaining, Timeout.Infinite);
            Raise(() => SpeakStarted?.Invoke(this, new SpeakStartedEventArgs()));
        }

        private void Finish(bool cancelled)
        {
            lock (sync)
            {
                if (State != SynthesizerState.Speaking && !cancelled) return;
                timer.Change(Timeout.Infinite, Timeout.Infinite);
                State = SynthesizerState.Ready;
                Raise(() => SpeakCompleted?.Invoke(this, new SpeakCompletedEventArgs(cancelled)));
                if (queue.Count > 0) StartNext();
            }
        }

        private void Raise(Action raise)
        {
            if (context != null) context.Post(_ => raise(), null);
            else ThreadPool.QueueUserWorkItem(_ => raise());
        }
    }
}
