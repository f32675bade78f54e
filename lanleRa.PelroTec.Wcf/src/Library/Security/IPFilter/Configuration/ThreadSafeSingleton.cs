/*
 * Creates the value with the supplied factory on the first read of Value, using double-checked
 * locking so threads racing on that first read share one created instance and later reads skip the
 * lock; a null result is not cached, so the factory runs again.
 */
using System;

namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter.Configuration
{
    public class ThreadSafeSingleton<T> where T : class
    {
        private Object _syncObject = new Object();
        private T _value;
        private Func<T> _createHandler;

        public ThreadSafeSingleton(Func<T> create)
        {
            if (create == null)
            {
                throw new ArgumentNullException("create");
            }

            _createHandler = create;
        }

        public T Value
        {
            get
            {
                if (_value == null)
                {
                    lock (_syncObject)
                    {
                        if (_value == null)
                        {
                            _value = _createHandler();
                        }
                    }
                }

                return _value;
            }
        }
    }
}
