/*
 * Notifies subscribers of changes to four line kinds: single lines, polylines, line lists and
 * multi-polyline lists, each with its own overloads.
 */
namespace Ralsafen.Rendering.Interfaces.Lines
{
  public interface ILineObserver
  {
    /// <summary>
    /// Overloads bind by static type, so an ITextWithLine passed here resolves to the ILine
    /// versions.
    /// </summary>
    void Added(ILine line);

    void Removed(ILine line);

    void TransformChanged(ILine line);

    void VisibleChanged(ILine line);

    void Changed(ILine line);

    void Added(IPolyLine line);

    void Removed(IPolyLine line);

    void PolyLineChanged(IPolyLine line);

    void VisibleChanged(IPolyLine line);

    void Changed(IPolyLine line);

    void Added(ILineList lineList);

    void Removed(ILineList lineList);

    void Changed(ILineList lineList);

    void PositionListChanged(ILineList lineList);

    void Added(IMultiPolyLineList lineList);

    void Removed(IMultiPolyLineList lineList);

    void Changed(IMultiPolyLineList lineList);

    void PositionListChanged(IMultiPolyLineList lineList);

    void SceneCleared();
  }
}
