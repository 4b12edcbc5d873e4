/*
 * Declares the owner of a console and its commands. It exposes the IConsole, a read-only command
 * list grown through AddCommand, an input toggle, and calls to show, minimize, hide or close the
 * console.
 */
using System;
using System.Collections.Generic;

namespace Ralsafen.Interfaces.Console
{
    public interface IConsoleHandler : IDisposable
    {
        bool ConsoleAttached { get; }

        IConsole Console { get; }

        IReadOnlyList<IConsoleCommand> Commands { get; }

        bool CommandInputEnabled { get; set; }

        /// <summary>
        /// Returns a bool result, and IConsoleCommand.ConsoleHandler is settable so the command can
        /// be linked back to its handler.
        /// </summary>
        bool AddCommand(IConsoleCommand command);

        /// <summary>
        /// Writes all console commands and their usage hints
        /// </summary>
        void PrintConsoleCommands();

        bool ShowConsole();

        void MinimizeConsole();

        void HideConsole();

        void CloseConsole();
    }
}
