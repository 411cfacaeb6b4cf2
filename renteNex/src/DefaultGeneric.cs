/*
 * Gives each type argument one shared, lazily built instance: the first Default read for a
 * reference type calls its parameterless constructor, and later reads reuse that object.
 */
using System;

namespace renteNex
{
    public class DefaultGeneric<T> where T : new()
    {
        private static T _default = default(T);

        public static T Default
        {
            get
            {
                if (_default == null)
                {
                    if (default(T) != null)
                        _default = default(T);
                    else
                        _default = Activator.CreateInstance<T>();
                }
                return _default;
            }
        }
    }
}
