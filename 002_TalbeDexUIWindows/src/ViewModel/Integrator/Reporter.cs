/*
 * Adapts the integrator's progress-reporting interface to a callback by wrapping it in
 * Progress<T>, so each reported IntegratorState is posted to the synchronization context that was
 * current when the Reporter was built.
 */
using System;

using TalbeDex.Integrator.Core.Data;

using TalbeDex.Integrator;

namespace TalbeDex.UI.Windows.ViewModel.Integrator
{
    public sealed class Reporter : IReportProgress
    {
        private IProgress<IntegratorState> _progress;

        public Reporter(Action<IntegratorState> onStateChanged)
        {
            _progress = new Progress<IntegratorState>(onStateChanged);
        }

        public void ReportProgress(IntegratorState state)
        {
            _progress.Report(state);
        }
    }
}
