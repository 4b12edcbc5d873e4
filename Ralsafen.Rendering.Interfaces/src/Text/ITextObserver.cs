/*
 * Receives add, remove, change and visibility calls for plain texts and texts with lines, plus
 * scene clears.
 */
namespace Ralsafen.Rendering.Interfaces.Text
{
  public interface ITextObserver
  {
    void Added(IText item);

    void Removed(IText item);

    void Changed(IText item);

    void VisibleChanged(IText item);

    void Added(ITextWithLine item);

    void Removed(ITextWithLine item);

    void Changed(ITextWithLine item);

    void VisibleChanged(ITextWithLine item);

    void SceneCleared();
  }
}
