using System;
using System.Threading.Tasks;

namespace TalbeDex.UI.Windows.Threading
{
	public class AsyncUtils
	{
		/// <summary>
		/// Exceptions of any other type than TException reach the caller; a successful call ends
		/// the loop, and a TException that shouldRetry declines reaches the caller too.
		/// </summary>
		public static async Task ExecuteWithRetryAsync<TException>(Func<Task> operation, Func<TException, bool> shouldRetry) where TException : Exception
		{
			while (true)
			{
				try
				{
					await operation();
					break;
				}
				catch (TException exception)
				{
					if (!shouldRetry(exception))
					{
						throw;
					}
				}
			}
		}
	}
}
