/*
 * Returns the session value stored under a name. When none is stored, it runs the generator (or
 * uses default(T) when the generator is null), adds the result to the session and returns it.
 */
using System;
using System.Web;

namespace lanleRa.PelroTec.Web.Engine.WebHelpers
{
    public static class SessionExtension
    {
        public static T GetOrStore<T>(this HttpSessionStateBase session, string name, Func<T> generator)
        {
            object item = session[name];
            if (item != null)
                return (T)item;

            item = generator == null ? default(T) : generator();
            session.Add(name, item);
            return (T)item;
        }
    }
}
