using log4net;
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace TalbeDex.UI.Windows.Threading
{
	/// <summary>
	/// A DispatcherTimer that runs an asynchronous task on each tick, on the thread that created
	/// it. With IsReentrant false, a tick that comes while the task still runs is skipped.
	/// </summary>
	public class SmartDispatcherTimer
	{
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private readonly DispatcherTimer _timer = new DispatcherTimer();
		private bool _isRunning;

		public SmartDispatcherTimer()
		{
			_timer.Tick += OnTick;
		}

		/// <summary>
		/// May be changed while the timer runs; the next tick comes one new interval later.
		/// </summary>
		public TimeSpan Interval
		{
			get { return _timer.Interval; }
			set { _timer.Interval = value; }
		}

		public bool IsReentrant { get; set; }

		public Func<Task> TickTask { get; set; }

		public void Start()
		{
			_timer.Start();
		}

		public void Stop()
		{
			_timer.Stop();
		}

		/// <summary>
		/// Runs the task once now, under the same reentrancy rule as a tick. Its exceptions reach
		/// the caller.
		/// </summary>
		public async Task RunTickTaskAsync()
		{
			if (TickTask == null || (!IsReentrant && _isRunning))
				return;

			_isRunning = true;
			try
			{
				await TickTask();
			}
			finally
			{
				_isRunning = false;
			}
		}

		/// <summary>
		/// A failed tick is logged and the timer keeps running.
		/// </summary>
		private async void OnTick(object sender, EventArgs e)
		{
			try
			{
				await RunTickTaskAsync();
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}
	}
}
