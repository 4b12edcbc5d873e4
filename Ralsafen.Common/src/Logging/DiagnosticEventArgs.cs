/*
 * Carries one diagnostic message to event handlers together with how it is to be shown. Every
 * value is set once in the constructor and cannot be changed afterwards.
 */
using System;
using System.Windows.Media;

namespace Ralsafen.Common.Logging
{
    /// <summary>
    /// One diagnostic message as IDiagnosticService.OnWriteMessage raises it.
    /// </summary>
    public class DiagnosticEventArgs : EventArgs
    {
        public string Sender { get; }

        public string Message { get; }

        public DiagnosticAction Action { get; }

        public Signs Sign { get; }

        public Color Color { get; }

        public DiagnosticEventArgs(string sender, string message, DiagnosticAction action, Signs sign, Color color)
        {
            Sender = sender;
            Message = message;
            Action = action;
            Sign = sign;
            Color = color;
        }
    }
}
