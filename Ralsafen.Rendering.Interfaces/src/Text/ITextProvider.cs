/*
 * Exposes plain texts and texts with lines in separate uint-keyed dictionaries and registers text
 * observers.
 */
using System.Collections.Generic;

namespace Ralsafen.Rendering.Interfaces.Text
{
  public interface ITextProvider
  {
    IReadOnlyDictionary<uint, IText> Objects { get; }

    IReadOnlyDictionary<uint, ITextWithLine> ObjectsWithLine { get; }

    void Subscribe(ITextObserver observer);

    void Unsubscribe(ITextObserver observer);
  }
}
