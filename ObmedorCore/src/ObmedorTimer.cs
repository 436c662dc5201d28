using System;
using System.Threading;

namespace Obmedor.Core
{
	/// <summary>
	/// A repeating timer with its period in seconds. Ticks arrive on a pool thread; a new Start
	/// replaces the period and the handler, and Stop may be called from inside a tick.
	/// </summary>
	public class ObmedorTimer : IDisposable
	{
		private readonly object syncRoot = new object();
		private Timer timer;
		private EventHandler tickHandler;

		public void Start(int seconds, EventHandler tick)
		{
			lock (syncRoot)
			{
				tickHandler = tick;
				TimeSpan period = TimeSpan.FromSeconds(seconds);
				if (timer == null)
					timer = new Timer(OnTick, null, period, period);
				else
					timer.Change(period, period);
			}
		}

		public void Stop()
		{
			lock (syncRoot)
			{
				if (timer != null)
					timer.Change(Timeout.Infinite, Timeout.Infinite);
			}
		}

		public void Dispose()
		{
			lock (syncRoot)
			{
				if (timer != null)
					timer.Dispose();
				timer = null;
			}
		}

		private void OnTick(object state)
		{
			EventHandler handler = tickHandler;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
