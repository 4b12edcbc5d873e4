/*
 * Plugin extension that carries display text, plus a settable Assembly and Types array.
 */
using System;

namespace Ralsafen.Interfaces
{
    public interface IPlugin : IApplicationExtension
    {
        #region Properties

        string Text { get; }

        System.Reflection.Assembly Assembly { get; set; }        

        Type[] Types { get; set; }

        #endregion //Properties
    }
}
