/*
 * Logging contract with one generic method per level that takes any message object, and exception
 * logging with an optional context.
 */
using System;

namespace Ralsafen.Rendering.Interfaces.Logging
{
  public interface ILogger
  {
    void Debug<T>(T msgObj);

    void System<T>(T msgObj);

    void Information<T>(T msgObj);

    void Communication<T>(T msgObj);

    void Warning<T>(T msgObj);

    void Error<T>(T msgObj);

    void Exception<T>(T e)
      where T : Exception;

    void Exception<T>(T e, object context)
      where T : Exception;
  }
}
