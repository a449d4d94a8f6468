// Stand-in for CommonServiceLocator 1.x (Microsoft.Practices.ServiceLocation): the locator
// interface the Enterprise Library container answers through, and the exception it throws when
// it cannot build what is asked for.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ServiceLocation
{
    public interface IServiceLocator
    {
        TService GetInstance<TService>();
        TService GetInstance<TService>(string key);
    }

    [Serializable]
    public class ActivationException : Exception
    {
        public ActivationException()
        {
        }

        public ActivationException(string message)
            : base(message)
        {
        }

        public ActivationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
