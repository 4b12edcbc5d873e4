/*
 * Process-wide static store for the running application: current selections, lifecycle flags,
 * plugin and catalog registries, model collections, shadow and file-name settings, and startup
 * metadata. Many members are plain public fields that any caller may read or overwrite. A few
 * properties wrap private backing fields and raise static events (SceneDirtyChanged,
 * CurrentFileNameChanged, ShadowChanged, UpdateMainMenu) only when the value really changes. The
 * STARTING and LOADING flags gate SceneDirty, so dirty changes made while either is true are
 * dropped. Shadow settings are pushed straight into the graphics renderer, and AssemblyResolve has
 * the shape of an AppDomain.AssemblyResolve handler that finds dependent DLLs in several folders.
 */
namespace Ralsafen.Common
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Media;
    using Autofac;
    using Ralsafen.Common.ApplicationSettings;
    using Ralsafen.Common.Debug;
    using Ralsafen.Interfaces;
    using Ralsafen.Interfaces.ApplicationSettings;
    using Ralsafen.Interfaces.Console;
    using Ralsafen.Rendering.Interfaces;
    using Galrimex.Utils;

    public static class SharedStates
    {
        /// <summary>
        /// Backing field for SceneDirty; volatile so a write from one thread is seen by reads on
        /// another without a lock.
        /// </summary>
        private static volatile bool _sceneDirty;
        /// <summary>
        /// Backing field for SaveDisabled; changing it through the property refreshes the menu.
        /// </summary>
        private static volatile bool _saveDisabled = false;
        /// <summary>
        /// Backing field for IgnoreModelChanges; changing it through the property refreshes the
        /// menu.
        /// </summary>
        private static volatile bool _ignoreModelChanges = false;
        /// <summary>
        /// Set once, when the class is first initialized, and not when the process starts.
        /// </summary>
        public static DateTime StartedTime { get; } = DateTime.Now;

        /// <summary>
        /// When true, Progress.Show, Hide and Wait return at once without raising any event or
        /// changing Visible.
        /// </summary>
        public static volatile bool IsRunningHeadless;

        public static volatile bool STARTED;

        /// <summary>
        /// Single-selection slots for the current object of each kind; plain fields with no change
        /// notification, so readers see null until something assigns them.
        /// </summary>
        public static ILoad SelectedLoad;

        public static IAssembly NewestAssembly;

        public static IAssembly SelectedAssembly;

        public static IElectricMotor SelectedMotor;

        public static IConnection SelectedConnection;

        public static IRigidPart SelectedPart;

        public static IArrow SelectedArrow;

        public static IView SelectedView;

        public static IActionPoint SelectedActionPoint;

        public static ICollector SelectedCollector;

        /// <summary>
        /// Non-static class whose members are all static, so it is used through the type name.
        /// </summary>
        public class ApplicationMetaData
        {
            public static string CompanyName { get; set; } = "Galrimex";

            public static string ApplicationName { get; set; } = "Ralsafen";

            /// <summary>
            /// Must be assigned before VersionedApplicationName is read, since that calls
            /// ToString(3) on it; a Version with fewer than three parts defined also makes that
            /// call throw.
            /// </summary>
            public static Version Version { get; set; }

            public static string VersionedApplicationName => $"{ApplicationMetaData.ApplicationName} {ApplicationMetaData.Version.ToString(3)}";

            public static bool Is64BitProcess => Environment.Is64BitProcess;

            /// <summary>
            /// Computed once at type initialization, while Is64BitProcess asks the runtime on each
            /// read.
            /// </summary>
            public static string ProcessBitStr { get; } = SharedStates.ApplicationMetaData.Is64BitProcess ? "64-bit" : "32-bit";

            /// <summary>
            /// The year is read from the local clock on every access.
            /// </summary>
            public static string CopyrightShort => string.Format("Copyright © {0} {1}. All rights reserved.", DateTime.Now.Year, ApplicationMetaData.CompanyName);
        }

        public class OperatingSystemMetaData
        {
            public static bool Is64BitOperatingSystem => Environment.Is64BitOperatingSystem;
        }

        /// <summary>
        /// Relays progress requests to UI subscribers through three events; Visible records only
        /// the last Show or Hide, and Wait leaves it unchanged.
        /// </summary>
        public static class Progress
        {
            public static bool Visible { get; private set; }

            public static event Action OnShowProgressBar;

            public static event Action OnShowProgressWaitCursor;

            public static event Action OnHideProgress;

            public static void Hide()
            {
                if (SharedStates.IsRunningHeadless)
                    return;

                Visible = false;
                InvokeHideProgress();
            }

            public static void Show()
            {
                if (SharedStates.IsRunningHeadless)
                    return;

                Visible = true;
                InvokeShowProgress();
            }

            /// <summary>
            /// Raises only the wait-cursor event and does not touch Visible.
            /// </summary>
            public static void Wait()
            {
                if (SharedStates.IsRunningHeadless)
                    return;

                InvokeShowWait();
            }

            /// <summary>
            /// The null-conditional call makes a request with no subscribers a no-op.
            /// </summary>
            private static void InvokeShowProgress()
            {
                OnShowProgressBar?.Invoke();
            }

            private static void InvokeShowWait()
            {
                OnShowProgressWaitCursor?.Invoke();
            }

            private static void InvokeHideProgress()
            {
                OnHideProgress?.Invoke();
            }
        }

        public static Ralsafen.Common.Debug.Debug Debug { get; } = new Ralsafen.Common.Debug.Debug();

        /// <summary>
        /// The getter-only lists are created once; callers change their contents but cannot replace
        /// them.
        /// </summary>
        public static List<IFixPoint> FixPoints { get; } = new List<IFixPoint>();

        public static List<IAssembly> SelectedAssemblies { get; } = new List<IAssembly>();

        public static List<IElectricMotor> SelectedMotors { get; } = new List<IElectricMotor>();

        /// <summary>
        /// Ten fixed slots, each null until assigned.
        /// </summary>
        public static IView[] CameraViews = new IView[10];

        public enum Focus
        {
            Scene, Script, ControlPanel, SolutionExplorer, Catalogs, Log, Routes, Properties
        }

        public static volatile bool CLOSING = false;

        /// <summary>
        /// Starts true; while it is true the SceneDirty setter discards changes.
        /// </summary>
        public static volatile bool STARTING = true;

        public static bool DISPOSING = false;

        public static bool PASTING = false;

        public static bool MODELINITIALIZED = true;

        public static bool FINALIZING = false;

        public static bool MERGING = false;

        public static bool MotorVisible = true;

        public static bool ActionPointsVisible = true;

        public static bool SAVING = false;

        public static bool SceneLocked = false;

        public static bool ScreenDump = false;

        public static bool SCENERESETING = false;

        /// <summary>
        /// Like STARTING, blocks any change to SceneDirty while true.
        /// </summary>
        public static bool LOADING = false;

        public static bool FloorEater = false;

        public static uint NumberOfProperties = 0;

        public static OEM OEM = null;
        /// <summary>
        /// Directory base used by TryGetOemPathPropertyAsAbsoluteFilePath; null or blank makes that
        /// method return false.
        /// </summary>
        public static string OEMConfigurationFilePath = null;

        /// <summary>
        /// Resolves a path from the configuration by trying the configuration file's folder first
        /// and then the path itself against the current working directory. Example: configuration
        /// file C:\cfg\oem.xml and filePath "logo.png" check C:\cfg\logo.png, then logo.png in the
        /// working directory, which is expanded to a full path with FileInfo. An absolute filePath
        /// passes through Path.Combine unchanged.
        /// </summary>
        public static bool TryGetOemPathPropertyAsAbsoluteFilePath(string filePath, out string absoluteFilePath)
        {
            // Blank input on either side returns false with an empty out value, before any disk
            // access.
            if (string.IsNullOrWhiteSpace(filePath) || string.IsNullOrWhiteSpace(OEMConfigurationFilePath))
            {
                absoluteFilePath = string.Empty;
                return false;
            }

            string oemConfigurationFileDirectory = System.IO.Path.GetDirectoryName(OEMConfigurationFilePath);
            absoluteFilePath = System.IO.Path.Combine(oemConfigurationFileDirectory, filePath);
            if (File.Exists(absoluteFilePath))
            {
                return true;
            }
            else if (File.Exists(filePath))
            {
                absoluteFilePath = new System.IO.FileInfo(filePath).FullName;
                return true;
            }
            else
            {
                // Neither location has the file, so the out value is cleared.
                absoluteFilePath = string.Empty;
                return File.Exists(absoluteFilePath);
            }
        }

        /// <summary>
        /// Default blur size; 0 means shadows off once applied through ShadowBlurriness.
        /// </summary>
        private static int shadowblurriness = 10;
        private static ShadowDirection shadowdirection = ShadowDirection.LeftFront;
        /// <summary>
        /// Light direction for each shadow position: every vector points down on Y, with an offset
        /// of 0.4 on X and/or Z for the sideways tilt.
        /// </summary>
        private static readonly Dictionary<ShadowDirection, System.Numerics.Vector3> _shadowDirection = new Dictionary<ShadowDirection, System.Numerics.Vector3>()
        {
            { ShadowDirection.Top, new System.Numerics.Vector3(0.0f, -1, 0.0f) },
            { ShadowDirection.Left, new System.Numerics.Vector3(0.4f, -1, 0.0f) },
            { ShadowDirection.Front, new System.Numerics.Vector3(0.0f, -1, 0.4f) },
            { ShadowDirection.LeftFront, new System.Numerics.Vector3(0.4f, -1, 0.4f) },
            { ShadowDirection.RightFront, new System.Numerics.Vector3(-0.4f, -1, 0.4f) },
            { ShadowDirection.Right, new System.Numerics.Vector3(-0.4f, -1, 0.0f) },
            { ShadowDirection.Back, new System.Numerics.Vector3(0.0f, -1, -0.4f) },
            { ShadowDirection.LeftBack, new System.Numerics.Vector3(0.4f, -1, -0.4f) },
            { ShadowDirection.RightBack, new System.Numerics.Vector3(-0.4f, -1, -0.4f) }
        };

        /// <summary>
        /// Raised with a null sender by both shadow setters, only after the renderer has been
        /// updated.
        /// </summary>
        public static event EventHandler ShadowChanged;
        /// <summary>
        /// The setter does nothing at all, not even store the value, while no GraphicsRenderer
        /// exists. With a renderer, shadows are switched on for any non-zero value and the blur
        /// size is always pushed, but the field and event change only on a new value. Example:
        /// going from 10 to 0 turns shadows off, sets size 0 and raises ShadowChanged.
        /// </summary>
        public static int ShadowBlurriness
        {
            get
            {
                return shadowblurriness;
            }

            set
            {
                if (Rendering.Common.Rendering.GraphicsRenderer != null)
                {
                    Rendering.Common.Rendering.GraphicsRenderer.Shadows = value != 0;
                    Rendering.Common.Rendering.GraphicsRenderer.ShadowDepthBlurringSize = value;
                    if (value != shadowblurriness)
                    {
                        shadowblurriness = value;
                        ShadowChanged?.Invoke(null, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike ShadowBlurriness, the new value is stored even with no renderer, but the light
        /// direction is sent and ShadowChanged raised only when a renderer exists and the map holds
        /// that direction. A repeat of the stored value is ignored at once.
        /// </summary>
        public static ShadowDirection ShadowDirection
        {
            get
            {
                return shadowdirection;
            }

            set
            {
                if (value != shadowdirection)
                {
                    shadowdirection = value;

                    if (Rendering.Common.Rendering.GraphicsRenderer != null)
                    {
                        if (_shadowDirection.TryGetValue(value, out var shadow))
                        {
                            Rendering.Common.Rendering.GraphicsRenderer.LightDirection = shadow;
                            ShadowChanged?.Invoke(null, EventArgs.Empty);
                        }
                    }
                }
            }
        }
        public static Dictionary<byte, Color> ColorScheme = new Dictionary<byte, Color>();

        public static List<int> CommunicationListView = new List<int>();

        /// <summary>
        /// Rejects null, then stores a new ExtensionDescriptor built from the extension's fields
        /// rather than the extension object itself.
        /// </summary>
        public static void AddExtension(IApplicationExtension extension)
        {
            if (extension == null)
                throw new ArgumentNullException(nameof(extension));

            var descriptor = new ExtensionDescriptor(extension.Name, extension.Type, extension.Version, extension.FileName, extension.Logo);
            LoadedExtensions.Add(descriptor);
        }

        /// <summary>
        /// Flattens the plugin lists of every key and drops catalogs; a new list is built on each
        /// call.
        /// </summary>
        public static IReadOnlyList<IPlugin> GetLoadedPlugins()
        {
            return Plugins.Values.SelectMany(p => p).Where(p => !(p is ICatalog)).ToList();
        }

        /// <summary>
        /// Counterpart of GetLoadedPlugins: only the ICatalog items from the same Plugins lists.
        /// </summary>
        public static IReadOnlyList<ICatalog> GetLoadedCatalogs()
        {
            return Plugins.Values.SelectMany(p => p.OfType<ICatalog>()).ToList();
        }

        /// <summary>
        /// Returns the first catalog whose Text equals name by case-sensitive string equality, in
        /// dictionary enumeration order; null when none matches or name matches only a non-catalog
        /// plugin.
        /// </summary>
        public static ICatalog GetCatalog(string name)
        {
            foreach (var list in Plugins.Values)
            {
                foreach (var item in list)
                {
                    if (!(item is ICatalog))
                        continue;
                    if (item.Text == name)
                        return (ICatalog)item;
                }
            }
            return null;
        }

        public static ICatalog SelectedCatalog = null;

        public static int CurrentFileBuildNumber = 0;

        public static Dictionary<Type, string> ActionPointTypes = new Dictionary<Type, string>();

        public static Dictionary<Type, string> MotorTypes = new Dictionary<Type, string>();

        public static Dictionary<string, Type> LoadTypes = new Dictionary<string, Type>();

        /// <summary>
        /// Holds both plain plugins and catalogs in one list per key; the three methods above split
        /// them by type.
        /// </summary>
        public static Dictionary<string, List<IPlugin>> Plugins = new Dictionary<string, List<IPlugin>>();
        public static Dictionary<string, List<IEngine>> Engines = new Dictionary<string, List<IEngine>>();

        public static List<string> LoadedCatalogs = new List<string>();
        public static List<IApplicationExtension> LoadedExtensions = new List<IApplicationExtension>();

        public static IModelControllerManager ControllerManager { get; } = new ModelControllerManager(null);

        public static bool EditAssembly = false;

        public static uint LoadId = 0;

        public static bool LoadingEngineThread = false;

        public static bool LoadingMainThread = false;

        public static bool LoadsMoveable = true;

        public static bool LoadWireFrame = false;

        public static readonly float FloorMinSize = 5;

        public static readonly float FloorMaxSize = 1000;

        static string currentFileName = string.Empty;

        /// <summary>
        /// Sets the name without raising CurrentFileNameChanged, unlike the CurrentFileName setter.
        /// </summary>
        public static void SetDefaultFileName(string fileName)
        {
            currentFileName = fileName;
        }

        /// <summary>
        /// The change event passes the new file name string as its sender and is raised only when
        /// the value differs.
        /// </summary>
        public static string CurrentFileName
        {
            get
            {
                return currentFileName;
            }

            set
            {
                if (currentFileName != value)
                {
                    currentFileName = value;
                    CurrentFileNameChanged?.Invoke(currentFileName, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Only raises OnResetScene; any reset work lives in its subscribers.
        /// </summary>
        public static void ResetScene()
        {
            OnResetScene?.Invoke(null, EventArgs.Empty);
        }

        public static event EventHandler OnResetScene;

        public static event EventHandler CurrentFileNameChanged;


        public static event EventHandler SceneDirtyChanged;

        public static void ClearModelDataDirtyFlag()
        {
            SceneDirty = false;
        }

        public static void MarkModelDataDirty()
        {
            SceneDirty = true;
        }

        /// <summary>
        /// The change event carries the boxed new bool as its sender. A change made during STARTING
        /// or LOADING is discarded, not deferred. Example: with LOADING true, MarkModelDataDirty
        /// leaves the flag false and raises nothing.
        /// </summary>
        public static bool SceneDirty
        {
            get => SharedStates._sceneDirty;
            set
            {
                if (SharedStates._sceneDirty != value)
                {
                    if (SharedStates.STARTING || SharedStates.LOADING)
                    {
                        return;
                    }
                    SharedStates._sceneDirty = value;
                    SceneDirtyChanged?.Invoke(SharedStates._sceneDirty, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// A real change triggers UpdateMenu so menu items can re-read the flag.
        /// </summary>
        public static bool SaveDisabled
        {
            get => SharedStates._saveDisabled;
            set
            {
                if (SharedStates._saveDisabled != value)
                {
                    SharedStates._saveDisabled = value;
                    SharedStates.UpdateMenu();
                }
            }
        }

        /// <summary>
        /// Same pattern as SaveDisabled: store on change, then raise UpdateMainMenu.
        /// </summary>
        public static bool IgnoreModelChanges
        {
            get => SharedStates._ignoreModelChanges;
            set
            {
                if (SharedStates._ignoreModelChanges != value)
                {
                    SharedStates._ignoreModelChanges = value;
                    SharedStates.UpdateMenu();
                }
            }
        }

        public static bool DisableRalsafenFileTypeSave { get; set; }

        /// <summary>
        /// Persisted through the configuration manager under the key "OpenViewAssemblies", read on
        /// each access with false as the default.
        /// </summary>
        public static bool OpenViewAssemblies
        {
            get => Common.ApplicationSettings.Settings.ConfigurationManager.Ralsafen.GetValue<bool>("OpenViewAssemblies", false);
            set => Common.ApplicationSettings.Settings.ConfigurationManager.Ralsafen.SetValue("OpenViewAssemblies", value);
        }

        /// <summary>
        /// Persisted like OpenViewAssemblies under its own key, default false.
        /// </summary>
        public static bool DeterminismWarning
        {
            get => Common.ApplicationSettings.Settings.ConfigurationManager.Ralsafen.GetValue<bool>("DeterminismWarning", false);
            set => Common.ApplicationSettings.Settings.ConfigurationManager.Ralsafen.SetValue("DeterminismWarning", value);
        }

        public static bool DisplayWarningSignsInLockedMode { get; set; } = false;

        public static uint AutomaticallySnapRange { get; set; } = 1;

        public static List<Type> SerializableTypes = new List<Type>();
        public static List<Type> ControlTypes = new List<Type>();

        public static event EventHandler UpdateMainMenu;

        /// <summary>
        /// Raises UpdateMainMenu with a null sender; used by the SaveDisabled and
        /// IgnoreModelChanges setters.
        /// </summary>
        public static void UpdateMenu()
        {
            UpdateMainMenu?.Invoke(null, EventArgs.Empty);
        }

        public static HashSet<ITimer> Timers = new HashSet<ITimer>();

        public static List<IAttribute> Documents = new List<IAttribute>();

        public static List<IRegister> Inputs = new List<IRegister>();

        public static List<IRegister> Outputs = new List<IRegister>();

        public static List<IStatistic> Statistics = new List<IStatistic>();

        public static List<IDistribution> Distributions = new List<IDistribution>();

        /// <summary>
        /// 10000 is only the starting capacity; the list starts empty.
        /// </summary>
        public static List<IRoute> Routes = new List<IRoute>(10000);

        /// <summary>
        /// Observable, so binders get collection-change notifications, unlike the plain
        /// ConnectionsEmbedded list.
        /// </summary>
        public static ObservableCollection<IConnection> Connections = new ObservableCollection<IConnection>();
        public static List<IConnection> ConnectionsEmbedded = new List<IConnection>();
        /// <summary>
        /// Calls Reset on Connections only; ConnectionsEmbedded is left untouched.
        /// </summary>
        public static void ResetConnections()
        {
            foreach (var connection in Connections)
            {
                connection.Reset();
            }
        }

        /// <summary>
        /// Events grouped by a float key, one list per key.
        /// </summary>
        public static Dictionary<float, List<IEvent>> Events = new Dictionary<float, List<IEvent>>();

        public static IApi Script = null;

        /// <summary>
        /// Default gravity: 9.8 along negative Y.
        /// </summary>
        public static System.Numerics.Vector3 GravityVector = new System.Numerics.Vector3(0, -9.8f, 0);

        public static ICopyPasteHandler InFocusCopyPasteHandler { get; set; }

        public static bool ApplicationFocus = true;

        public static Focus WindowFocus { get; set; } = Focus.Scene;

        public static event SplashdEvent OnSplash;

        public static void Splash(string message)
        {
            OnSplash?.Invoke(message);
        }

        public delegate void SplashdEvent(string message);

        public static IConsoleHandler ConsoleHandler;
        public static IStartupConfiguration StartUp;

        public static Assembly AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly[] currentAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly assembly in currentAssemblies)
                if (assembly.FullName.Equals(args.Name, StringComparison.OrdinalIgnoreCase))
                    return assembly;

            // The simple name is the text before the first comma, or the whole name when there is
            // no comma.
            int commaIndex = args.Name.IndexOf(",");
            string dllName = commaIndex >= 0 ? args.Name.Substring(0, commaIndex) : args.Name;
            Assembly assemblyToResolve = null;
            if (Directory.Exists(Directories.TempLocalControllerDirectory) && File.Exists(System.IO.Path.Combine(Directories.TempLocalControllerDirectory, dllName + ".dll")))
            {
                assemblyToResolve = Assembly.LoadFrom(System.IO.Path.Combine(Directories.TempLocalControllerDirectory, dllName + ".dll"));
            }
            else if (Directory.Exists(Directories.ExternalPath) && File.Exists(System.IO.Path.Combine(Directories.ExternalPath, dllName + ".dll")))
            {
                assemblyToResolve = Assembly.LoadFrom(System.IO.Path.Combine(Directories.ExternalPath, dllName + ".dll"));
            }
            else if (File.Exists(System.IO.Path.Combine(Directories.Controllers, dllName + ".dll")))
            {
                assemblyToResolve = Assembly.LoadFrom(System.IO.Path.Combine(Directories.Controllers, dllName + ".dll"));
            }
            else if (File.Exists(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dllName + ".dll")))
            {
                assemblyToResolve = Assembly.LoadFrom(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dllName + ".dll"));
            }

            if (assemblyToResolve == null)
            {
                return null;
            }

            // Records which folder supplied the DLL.
            Common.Logging.Logging.System("Loaded dependent dll " + assemblyToResolve.FullName + " from " + System.IO.Path.GetDirectoryName(assemblyToResolve.Location));
            return assemblyToResolve;
        }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        public static System.Numerics.Vector3[] MinMaxFloorSize;

        public static OpenFile OpenFileType;

        public enum OpenFile
        {
            RALSAFEN, OPENFORMAT, CADLAYOUT, FLOORIMAGE, CADIMPORTERIMAGE, CADIMPORTERDIRECTX
        }

        public static IntPtr MainWindowHandler;

        public static int PhysXIterationsPerSecond;
    }
}
