/*
 * A static hub of delegate slots and the Autofac container, through which shared code calls into
 * the window, scene and services. None of the slots is assigned here, so each must be set before
 * anything uses it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Autofac;
using Ralsafen.Interfaces;
using Ralsafen.Rendering.Interfaces.Mesh;
using Ralsafen.Rendering.Interfaces.Text;
using Ralsafen.WebApi.Common;


namespace Ralsafen.Common
{
    public static class SharedFunctions
    {
        #region Cross references
        /// <summary>
        /// Invoking any of these delegate fields while it is still null throws
        /// NullReferenceException; check for null or use ?.Invoke.
        /// </summary>
        public static Func<bool> LimitedReached;
        #endregion

        #region Set from Window
        public static Func<Point> SceneCursorPosition;
        public static Action ResetUi;
        public static Action<IRegister> AddInput;
        public static Action<IEnumerable<IRegister>> AddInputs;
        public static Action<IRegister> AddOutput;
        public static Action<IElectricMotor> AddMotor;
        public static Action<IRegister> RemoveInput;
        public static Action<IRegister> RemoveOutput;
        /// <summary>
        /// Add a given assembly to the current scene.
        /// </summary>
        /// <returns>True if succesful - otherwise false</returns>
        public static Func<IAssembly, bool, bool> AddAssembly;
        public static Func<IAssembly, bool> RemoveAssembly;
        public static Action<ClearFilter> ClearScene;
        public static Action<string> ExportScene;
        public static Action DeleteAllLoads;
        public static Action<ILoad> DeleteLoad;
        public static Action<bool, bool> Close;
        public static Action Terminate;
        public static Action ClearSelectedControlItem;
        public static Action UnlockEngine;
        public static Func<string, string, IModelController> LoadController;
        public static Func<IAssemblyInfo, UndoActions, string, IAssemblyInfo> AssemblyChanged;
        #endregion

        public static Func<ModelInformation> GetModelInformation;
        public static Func<IMeshObject, object> GetObjectInfo;
        public static Func<IText, object> GetTextInfo;
        public static Func<string, string, List<SearchResult>> SearchResult;
        public static Func<string, byte[], byte[]> CustomRequestHandler;
        public static IUserService UserService;

        /// <summary>
        /// Must be set before the first Resolve or ResolveAll call, including the lazy lookup in
        /// Shared.Services; otherwise those calls throw NullReferenceException.
        /// </summary>
        public static IContainer Ioc { get; set; }


        /// <summary>
        /// Autofac throws if T has no registration.
        /// </summary>
        public static T Resolve<T>() => Ioc.Resolve<T>();
        
        /// <summary>
        /// Resolves Autofac's implicit IEnumerable&lt;T&gt;, which holds every registration of T or
        /// is empty. It is returned as a non-generic IEnumerable, so callers must cast the
        /// elements.
        /// </summary>
        public static IEnumerable ResolveAll<T>() => Ioc.Resolve<IEnumerable<T>>();
}

}
