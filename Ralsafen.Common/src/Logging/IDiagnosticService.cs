using System;
using System.Windows.Media;

namespace Ralsafen.Common.Logging
{
    /// <summary>
    /// Represents a service that provides access to generate diagnostics for display in the simulation control interface.
    /// </summary>
    public interface IDiagnosticService
    {
        /// <summary>
        /// Occurs when message to be written.
        /// </summary>
        event EventHandler<DiagnosticEventArgs> OnWriteMessage;

        /// <summary>
        /// Occurs when clear.
        /// </summary>
        event EventHandler OnClear;

        /// <summary>
        /// Diagnostic Messages.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="message">Message.</param>
        /// <param name="action">Diagnostic action.</param>
        /// <param name="sign">Diagnostic sign.</param>
        void Message(string sender, string message, DiagnosticAction action, Signs sign, Color? color = null);

        /// <summary>
        /// Flashs diagnostic message.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="action">Diagnostic action.</param>
        void Flash(string message, DiagnosticAction action = DiagnosticAction.TEMPORARYANDLOG);

        /// <summary>
        /// Forbidden diagnostic message.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="action">Diagnostic action.</param>
        void Forbidden(string message, DiagnosticAction action = DiagnosticAction.TEMPORARYANDLOG);

        /// <summary>
        /// Warning diagnostic message.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="action">Diagnostic action.</param>
        void Warning(string message, DiagnosticAction action = DiagnosticAction.TEMPORARYANDLOG);

        /// <summary>
        /// Error diagnostic message.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="action">Diagnostic action.</param>
        void Error(string message, DiagnosticAction action = DiagnosticAction.TEMPORARYANDLOG);

        /// <summary>
        /// Stop diagnostic message.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="action">Diagnostic action.</param>
        void Stop(string message, DiagnosticAction action = DiagnosticAction.TEMPORARYANDLOG);

        /// <summary>
        /// Check diagnostic message.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="action">Diagnostic action.</param>
        void Check(string message, DiagnosticAction action = DiagnosticAction.TEMPORARYANDLOG);

        /// <summary>
        /// Unknown diagnostic message.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="action">Diagnostic action.</param>
        void Unknown(string message, DiagnosticAction action = DiagnosticAction.TEMPORARYANDLOG);

        /// <summary>
        /// Information diagnostic message.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="action">Diagnostic action.</param>
        void Information(string message, DiagnosticAction action = DiagnosticAction.TEMPORARYANDLOG);

        /// <summary>
        /// Clear the output diagnostics.
        /// </summary>
        void Clear();
    }
}
