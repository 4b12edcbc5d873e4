using System;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// A named statistic that can be observed. Reset clears the accumulated values, while Flush
    /// refreshes the output without clearing.
    /// </summary>
    public interface IStatistic : IDisposable
    {
        /// <summary>
        /// Gets or sets name of statistic.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets and indicator that this statistic should be observed.
        /// </summary>
        bool Observe { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating if this signal is selected in the UI.
        /// </summary>
        bool Selected { get; set; }

        /// <summary>
        /// Reset the statistic.
        /// </summary>
        void Reset();

        /// <summary>
        /// Refresh the statistic.
        /// </summary>
        void Flush();
    }
}
