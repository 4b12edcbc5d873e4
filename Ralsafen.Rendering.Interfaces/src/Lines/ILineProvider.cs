/*
 * Exposes each line kind in its own uint-keyed dictionary and registers ILineObserver subscribers;
 * line lists appear under MultiLines.
 */
using System.Collections.Generic;

namespace Ralsafen.Rendering.Interfaces.Lines
{
  public interface ILineProvider
  {
    IReadOnlyDictionary<uint, ILine> Lines { get; }

    IReadOnlyDictionary<uint, ILineList> MultiLines { get; }

    IReadOnlyDictionary<uint, IPolyLine> PolyLines { get; }
    
    IReadOnlyDictionary<uint, IMultiPolyLineList> MultiPolyLines { get; }

    void Subscribe(ILineObserver observer);

    void Unsubscribe(ILineObserver observer);
  }
}
