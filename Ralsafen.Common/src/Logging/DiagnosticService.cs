/*
 * Turns diagnostic messages into colored DiagnosticEventArgs and raises them through
 * OnWriteMessage, and raises OnClear on request. Colors come from the current theme's palette
 * resources, with DefaultColorMap as the fallback for any key the theme does not define. The
 * constructor resolves the colors once and subscribes to Common.Theme.CurrentThemeChanged, so
 * every later theme switch re-resolves them. Each write method is a no-op when nothing is
 * subscribed, passes null as the event sender, and reads the cached color field at call time.
 */
using DevExpress.Xpf.Utils.Themes;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Ralsafen.Common.Logging
{
    public class DiagnosticService : IDiagnosticService
    {
        /// <summary>
        /// Fallback color for each sign; used both as the initial field values and whenever a theme
        /// lacks the matching "Diagnostic.*" palette key.
        /// </summary>
        private static readonly Dictionary<Signs, Color> DefaultColorMap = new Dictionary<Signs, Color>
        {
            { Signs.None, ApplicationDefaultColors.LogBlack },
            { Signs.Flash, ApplicationDefaultColors.LogTeal },
            { Signs.Forbidden, ApplicationDefaultColors.LogRed },
            { Signs.Warning, ApplicationDefaultColors.LogOrange },
            { Signs.Error, ApplicationDefaultColors.LogRed },
            { Signs.Stop, ApplicationDefaultColors.LogRed },
            { Signs.Check, ApplicationDefaultColors.LogGreen },
            { Signs.Unknown, ApplicationDefaultColors.LogTeal },
            { Signs.Information, ApplicationDefaultColors.LogBlue }
        };

        /// <summary>
        /// Used for Signs.None and for any sign value that GetColor does not match; it falls back
        /// to the theme's text color rather than to DefaultColorMap.
        /// </summary>
        private Color _colorThemedTextColor = ApplicationDefaultColors.LogBlack;
        /// <summary>
        /// These initial values apply only until the constructor's call to UpdateColorsFromTheme
        /// overwrites them.
        /// </summary>
        private Color _colorFlash = DefaultColorMap[Signs.Flash];
        private Color _colorForbidden = DefaultColorMap[Signs.Forbidden];
        private Color _colorWarning = DefaultColorMap[Signs.Warning];
        private Color _colorError = DefaultColorMap[Signs.Error];
        private Color _colorStop = DefaultColorMap[Signs.Stop];
        private Color _colorCheck = DefaultColorMap[Signs.Check];
        private Color _colorUnknown = DefaultColorMap[Signs.Unknown];
        private Color _colorInformation = DefaultColorMap[Signs.Information];

        public DiagnosticService()
        {
            // Colors are resolved before subscribing, so the instance is themed even if the theme
            // never changes afterwards.
            UpdateColorsFromTheme();

            Common.Theme.CurrentThemeChanged += (s, e) => UpdateColorsFromTheme();
        }

        /// <summary>
        /// Requires Application.Current to exist. TryFindResource returns null when the key is
        /// missing, and "as Color?" also yields null when the resource is not a Color, so either
        /// case drops to the right-hand side of ??.
        /// </summary>
        void UpdateColorsFromTheme()
        {
            // Unlike the sign colors, Foreground falls back to Theme.Current's text color, so
            // plain text follows the theme even without a palette entry.
            _colorThemedTextColor = Application.Current.TryFindResource(new PaletteColorThemeKeyExtension { ResourceKey = "Foreground", ThemeName = Common.Theme.CurrentTheme }) as Color? ?? Common.Theme.Current[Common.Theme.Visualization.Visuals.TextColor];
            _colorFlash = Application.Current.TryFindResource(new PaletteColorThemeKeyExtension { ResourceKey = "Diagnostic.Flash", ThemeName = Common.Theme.CurrentTheme }) as Color? ?? DefaultColorMap[Signs.Flash];
            _colorForbidden = Application.Current.TryFindResource(new PaletteColorThemeKeyExtension { ResourceKey = "Diagnostic.Forbidden", ThemeName = Common.Theme.CurrentTheme }) as Color? ?? DefaultColorMap[Signs.Forbidden];
            _colorWarning = Application.Current.TryFindResource(new PaletteColorThemeKeyExtension { ResourceKey = "Diagnostic.Warning", ThemeName = Common.Theme.CurrentTheme }) as Color? ?? DefaultColorMap[Signs.Warning];
            _colorError = Application.Current.TryFindResource(new PaletteColorThemeKeyExtension { ResourceKey = "Diagnostic.Error", ThemeName = Common.Theme.CurrentTheme }) as Color? ?? DefaultColorMap[Signs.Error];
            _colorStop = Application.Current.TryFindResource(new PaletteColorThemeKeyExtension { ResourceKey = "Diagnostic.Stop", ThemeName = Common.Theme.CurrentTheme }) as Color? ?? DefaultColorMap[Signs.Stop];
            _colorCheck = Application.Current.TryFindResource(new PaletteColorThemeKeyExtension { ResourceKey = "Diagnostic.Check", ThemeName = Common.Theme.CurrentTheme }) as Color? ?? DefaultColorMap[Signs.Check];
            _colorUnknown = Application.Current.TryFindResource(new PaletteColorThemeKeyExtension { ResourceKey = "Diagnostic.Unknown", ThemeName = Common.Theme.CurrentTheme }) as Color? ?? DefaultColorMap[Signs.Unknown];
            _colorInformation = Application.Current.TryFindResource(new PaletteColorThemeKeyExtension { ResourceKey = "Diagnostic.Information", ThemeName = Common.Theme.CurrentTheme }) as Color? ?? DefaultColorMap[Signs.Information];
        }

        /// <summary>
        /// Raised when a diagnostic message is written.
        /// </summary>
        public event EventHandler<DiagnosticEventArgs> OnWriteMessage;

        /// <summary>
        /// Raised when diagnostic messages are cleared.
        /// </summary>
        public event EventHandler OnClear;

        /// <summary>
        /// An explicit color wins; otherwise GetColor picks one from the sign. For example,
        /// Signs.Warning with no color gets _colorWarning, and Signs.None gets
        /// _colorThemedTextColor.
        /// </summary>
        public void Message(string sender, string message, DiagnosticAction action, Signs sign, Color? color = null)
        {
            // With no subscribers the event args are never built, so the message is dropped
            // without any trace.
            if (OnWriteMessage == null)
                return;

            OnWriteMessage.Invoke(null, new DiagnosticEventArgs(sender, message, action, sign, color ?? GetColor(sign)));
        }

        /// <summary>
        /// Same pattern as the other sign helpers: empty sender string, fixed sign, and the color
        /// cached by the last theme update.
        /// </summary>
        public void Flash(string message, DiagnosticAction action = DiagnosticAction.TEMPORARYANDLOG)
        {
            if (OnWriteMessage == null)
                return;

            OnWriteMessage(null, new DiagnosticEventArgs(string.Empty, message, action, Signs.Flash, _colorFlash));
        }

        public void Forbidden(string message, DiagnosticAction action = DiagnosticAction.TEMPORARYANDLOG)
        {
            if (OnWriteMessage == null)
                return;

            OnWriteMessage(null, new DiagnosticEventArgs(string.Empty, message, action, Signs.Forbidden, _colorForbidden));
        }

        public void Warning(string message, DiagnosticAction action = DiagnosticAction.TEMPORARYANDLOG)
        {
            if (OnWriteMessage == null)
                return;

            OnWriteMessage(null, new DiagnosticEventArgs(string.Empty, message, action, Signs.Warning, _colorWarning));
        }

        /// <summary>
        /// By default Error, Forbidden and Stop all map to LogRed; they differ only if the theme
        /// defines separate palette keys.
        /// </summary>
        public void Error(string message, DiagnosticAction action = DiagnosticAction.TEMPORARYANDLOG)
        {
            if (OnWriteMessage == null)
                return;

            OnWriteMessage(null, new DiagnosticEventArgs(string.Empty, message, action, Signs.Error, _colorError));
        }

        public void Stop(string message, DiagnosticAction action = DiagnosticAction.TEMPORARYANDLOG)
        {
            if (OnWriteMessage == null)
                return;

            OnWriteMessage(null, new DiagnosticEventArgs(string.Empty, message, action, Signs.Stop, _colorStop));
        }

        public void Check(string message, DiagnosticAction action = DiagnosticAction.TEMPORARYANDLOG)
        {
            if (OnWriteMessage == null)
                return;

            OnWriteMessage(null, new DiagnosticEventArgs(string.Empty, message, action, Signs.Check, _colorCheck));
        }

        public void Information(string message, DiagnosticAction action = DiagnosticAction.TEMPORARYANDLOG)
        {
            if (OnWriteMessage == null)
                return;

            OnWriteMessage(null, new DiagnosticEventArgs(string.Empty, message, action, Signs.Information, _colorInformation));
        }

        /// <summary>
        /// Unknown shares the teal default with Flash unless the theme overrides
        /// "Diagnostic.Unknown".
        /// </summary>
        public void Unknown(string message, DiagnosticAction action = DiagnosticAction.TEMPORARYANDLOG)
        {
            if (OnWriteMessage == null)
                return;

            OnWriteMessage(null, new DiagnosticEventArgs(string.Empty, message, action, Signs.Unknown, _colorUnknown));
        }

        /// <summary>
        /// Raises OnClear with a fresh EventArgs and null sender; it does nothing when nobody
        /// listens.
        /// </summary>
        public void Clear()
        {
            if (OnClear == null)
                return;

            OnClear(null, new EventArgs());
        }

        /// <summary>
        /// Maps a sign to its cached field. The switch has no case for Signs.None, so None takes
        /// the fallback return.
        /// </summary>
        private Color GetColor(Signs sign)
        {
            switch (sign)
            {
                case Signs.Flash:
                    return _colorFlash;
                case Signs.Forbidden:
                    return _colorForbidden;
                case Signs.Warning:
                    return _colorWarning;
                case Signs.Error:
                    return _colorError;
                case Signs.Stop:
                    return _colorStop;
                case Signs.Check:
                    return _colorCheck;
                case Signs.Unknown:
                    return _colorUnknown;
                case Signs.Information:
                    return _colorInformation;
            }
            // Reached for Signs.None and for any value outside the listed cases.
            return _colorThemedTextColor;
        }
    }
}
