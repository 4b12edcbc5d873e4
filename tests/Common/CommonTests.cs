/*
 * Exercises Ralsafen.Common on the file system and in memory: the JSON configuration provider, the
 * model controller manager, the ray-triangle and frame-conversion maths, the directory and text
 * helpers and the debug level. xUnit builds a new instance for each test, so each test gets its
 * own temporary folder from the constructor, and Dispose deletes that folder with everything in it
 * afterwards. The nested Controller stands in for a real model controller, so the manager's
 * reaction to renames and removal shows through its events and its Disposed flag.
 */
using System;
using System.IO;
using System.Numerics;
using Ralsafen.Common;
using Ralsafen.Common.Configuration;
using Ralsafen.Common.Debug;
using Ralsafen.Interfaces;
using Xunit;
using Directory = Ralsafen.Common.IO.Directory;

namespace Tests.Common
{
    public class CommonTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps the folders of separate tests apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public CommonTests()
        {
            System.IO.Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            System.IO.Directory.Delete(folder, true);
        }

        /// <summary>
        /// The test expects the provider to name the file after this type, as
        /// CommonTestSettings.json in ConfigurationRoot. Port's initializer gives the value
        /// expected when no file exists.
        /// </summary>
        public class CommonTestSettings
        {
            public int Port { get; set; } = 8080;
        }

        /// <summary>
        /// Minimal controller. It raises OnNameChanged with the old and new name on every set and
        /// never raises OnEnabledChanged. SetInfo always answers false, and Dispose only records
        /// that it was called.
        /// </summary>
        private class Controller : IModelController
        {
            private string name;
            public event EventHandler<NameChangedEventArgs> OnNameChanged;
            public event EventHandler OnEnabledChanged;

            public string Name
            {
                get => name;
                set
                {
                    var old = name;
                    name = value;
                    // This also fires for the name given in an object initializer, with a null old
                    // name, before any manager has subscribed.
                    OnNameChanged?.Invoke(this, new NameChangedEventArgs(old, value));
                }
            }

            public string FileName { get; set; }
            public bool Enable { get; set; }
            public bool Disposed { get; private set; }
            public bool SetInfo(object info) => false;
            public void Dispose() => Disposed = true;
        }

        [Fact]
        public void JsonConfigurationIsReadOrCreatedWithDefaults()
        {
            var provider = new JsonConfigurationProvider { ConfigurationRoot = folder };
            var file = Path.Combine(folder, "CommonTestSettings.json");

            // With no file yet, the defaults come back and the test expects the provider to write
            // them out.
            Assert.Equal(8080, provider.GetConfigurationOrDefault<CommonTestSettings>().Port);
            Assert.True(File.Exists(file));

            // Overwriting the file shows that the second call reads it again rather than reusing
            // the first result.
            File.WriteAllText(file, "{ \"Port\": 1234 }");
            Assert.Equal(1234, provider.GetConfigurationOrDefault<CommonTestSettings>().Port);

            var named = Path.Combine(folder, "named.json");
            // With an explicit path and false, the defaults are returned and no file may be
            // created.
            Assert.Equal(8080, provider.GetConfigurationOrDefault<CommonTestSettings>(named, false).Port);
            Assert.False(File.Exists(named));
        }

        [Fact]
        public void ModelControllersAreKeptByUniqueName()
        {
            var manager = new ModelControllerManager();
            var first = new Controller { Name = "Script1" };
            IModelController removed = null;
            NameChangedEventArgs renamed = null;
            manager.OnControllerRemoved += (s, c) => removed = c;
            manager.OnControllerNameChanged += (s, e) => renamed = e;
            manager.AddController(first);

            // A duplicate name and a whitespace-only name are both refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => manager.AddController(new Controller { Name = "Script1" }));
            Assert.Throws<ArgumentException>(() => manager.AddController(new Controller { Name = " " }));
            // "Script1" is taken, so the expected unique name for the prefix "Script" is
            // "Script2".
            Assert.Equal("Script2", manager.GetUniqueControllerName("Script"));

            // Renaming an added controller must re-key the manager's dictionary and pass on the
            // event with the old name. After that, the old name is free again.
            first.Name = "Renamed";
            Assert.True(manager.LoadedControllers.ContainsKey("Renamed"));
            Assert.False(manager.LoadedControllers.ContainsKey("Script1"));
            Assert.Equal("Script1", renamed.OldName);
            Assert.True(manager.IsValidControllerName("Script1"));

            // Removal hands the same instance to OnControllerRemoved and disposes it. A second
            // removal of the same name finds nothing and returns false.
            Assert.True(manager.RemoveController("Renamed"));
            Assert.Same(first, removed);
            Assert.True(first.Disposed);
            Assert.False(manager.RemoveController("Renamed"));
        }

        [Fact]
        public void RayHitsATriangleAndTransformsRoundTrip()
        {
            // The triangle (0,0,0), (1,0,0), (0,1,0) lies in the z=0 plane. A ray from
            // (0.25,0.25,1) pointing down -Z meets it at (0.25,0.25,0). From (2,2,1), x+y>1 is
            // outside the triangle, and pointing +Z from above moves away from it, so both of
            // those must miss.
            var hitsTriangle = MathFunctions.Intersect(Vector3.Zero, Vector3.UnitX, Vector3.UnitY,
                new Vector3(0.25f, 0.25f, 1), -Vector3.UnitZ, out var hit);
            Assert.True(hitsTriangle);
            Assert.Equal(new Vector3(0.25f, 0.25f, 0), hit);
            Assert.False(MathFunctions.Intersect(Vector3.Zero, Vector3.UnitX, Vector3.UnitY,
                new Vector3(2, 2, 1), -Vector3.UnitZ, out _));
            Assert.False(MathFunctions.Intersect(Vector3.Zero, Vector3.UnitX, Vector3.UnitY,
                new Vector3(0.25f, 0.25f, 1), Vector3.UnitZ, out _));

            // Converting to the parent's frame and back with the same parent pose must give the
            // original pose. Orientations are compared by where they send UnitY, with a 1e-4
            // tolerance for float error.
            var parentOrientation = Matrix4x4.CreateRotationY(0.5f);
            var parentPosition = new Vector3(1, 2, 3);
            var orientation = Matrix4x4.CreateRotationX(0.3f);
            var position = new Vector3(4, 5, 6);
            MathFunctions.GlobalToLocal(parentPosition, parentOrientation, position, orientation, out var localPosition, out var localOrientation);
            MathFunctions.LocalToGlobal(localPosition, localOrientation, parentPosition, parentOrientation, out var globalPosition, out var globalOrientation);
            Assert.True(Vector3.Distance(position, globalPosition) < 1e-4);
            Assert.True(Vector3.Distance(Vector3.Transform(Vector3.UnitY, orientation), Vector3.Transform(Vector3.UnitY, globalOrientation)) < 1e-4);
        }

        [Fact]
        public void PathsTextAndDebugLevel()
        {
            var sep = Path.DirectorySeparatorChar;
            // Combine ends with a separator. EnsureTailDirectorySeparator trims the trailing space
            // before adding one.
            Assert.Equal("a" + sep + "b" + sep, Directory.Combine("a", "b"));
            Assert.Equal("a/b/", Directory.EnsureTailDirectorySeparator("a/b "));

            // Empty removes the subfolder along with the file inside it, but keeps the folder
            // itself.
            var sub = Directory.EnsureDirectoryCreated(Path.Combine(folder, "sub")).FullName;
            File.WriteAllText(Path.Combine(sub, "file.txt"), "");
            Directory.Empty(folder);
            Assert.True(System.IO.Directory.Exists(folder));
            Assert.Empty(System.IO.Directory.EnumerateFileSystemEntries(folder));

            // 90 minutes shows as "1 h", dropping the 30 minutes, while 36 hours keeps both units.
            // Passing true spells out the unit ("minutes").
            Assert.Equal("45 sec", StringMessageHelper.ToTimeStr(TimeSpan.FromSeconds(45)));
            Assert.Equal("5 minutes", StringMessageHelper.ToTimeStr(TimeSpan.FromMinutes(5), true));
            Assert.Equal("1 h", StringMessageHelper.ToTimeStr(TimeSpan.FromMinutes(90)));
            Assert.Equal("1 d, 12 h", StringMessageHelper.ToTimeStr(TimeSpan.FromHours(36)));
            Assert.Equal("3 d", StringMessageHelper.ToTimeStr(TimeSpan.FromDays(3)));
            Assert.Equal("items", StringMessageHelper.Pluralfy("item", 2));

            // The Debug level turns Enabled on, but not Detailed. Detailed turns on both and
            // reports the new level through the event.
            var debug = new Debug();
            DebugLevel? raised = null;
            debug.OnDebugLevelChanged += (s, level) => raised = level;
            debug.Level = DebugLevel.Debug;
            Assert.True(debug.Enabled);
            Assert.False(debug.Detailed);
            debug.Level = DebugLevel.Detailed;
            Assert.True(debug.Detailed);
            Assert.Equal(DebugLevel.Detailed, raised);
        }
    }
}
