/*
 * An editor plugin with a fixed palette of read-only theme colors for assemblies, floor, grid,
 * light, logo and selection. It also has one entry point that builds and registers a catalog item
 * from an untyped object.
 */
using System;
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    public interface IEditor : IPlugin, IDisposable
    {
        Color AssemblyActiveColor { get; }
        Color AssemblyActiveHighlightbgColor { get; }
        Color AssemblyActiveUnlitColor { get; }
        Color AssemblyHighlightbgColor { get; }
        Color AssemblyHighlightColor { get; }
        Color AssemblyUnlitColor { get; }
        Color FloorColor { get; }
        Color FloorColor2 { get; }
        Color FloorColor3 { get; }
        Color FloorColor4 { get; }
        Color GridColor { get; }
        Color GlobalLightColor { get; }
        Color LogoColor { get; }
        Color SelectedColor { get; }
        Color SelectBoxColor { get; }
        void BuildAndRegisterCatalogItem(object item);
    }
}
