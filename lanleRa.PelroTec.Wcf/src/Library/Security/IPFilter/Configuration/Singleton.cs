/*
 * Creates the value with the supplied factory on the first read of Value and returns the cached
 * result afterward; reads are not synchronized, and a factory that returns null is called again on
 * the next read.
 */
using System;

namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter.Configuration
{
    public class Singleton<T> where T : class
    {
        private T _value;
        private Func<T> _createHandler;

        public Singleton(Func<T> create)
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
                    _value = _createHandler();
                }

                return _value;
            }
        }
    }
}
