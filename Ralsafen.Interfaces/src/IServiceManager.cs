/*
 * Container for disposable services. The generic AddService returns its argument, so registration
 * can be written inline; Resolve fetches a service by type.
 */
using System;
using Ralsafen.Interfaces.Communication.PLC;

namespace Ralsafen.Interfaces
{
    public interface IServiceManager : IDisposable
    {
        ILoggingService LoggingService { get; }
        void AddService(IDisposable service);
        T AddService<T>(T service) where T : IDisposable;
        void RemoveService(IDisposable service);
        T Resolve<T>();
    }
}
