// Stand-in for the UnityScript and Boo runtime helpers (UnityScript.Lang, Boo.Lang.Runtime) that converted scripts call.
using System;
using System.Collections;

namespace UnityScript.Lang
{
    /// <summary>UnityScript's growable array of objects.</summary>
    public class Array : ArrayList
    {
        public Array()
        {
        }
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj)
        {
            if (obj is IList list)
            {
                return new ListEnumerator(list);
            }
            return ((IEnumerable)obj).GetEnumerator();
        }

        /// <summary>Writes a changed loop value back to the list being iterated (reference values need nothing).</summary>
        public static void Update(IEnumerator e, object newValue)
        {
            if (e is ListEnumerator le)
            {
                le.list[le.index] = newValue;
            }
        }

        class ListEnumerator : IEnumerator
        {
            internal readonly IList list;
            internal int index = -1;

            internal ListEnumerator(IList list)
            {
                this.list = list;
            }

            public object Current
            {
                get { return list[index]; }
            }

            public bool MoveNext()
            {
                return ++index < list.Count;
            }

            public void Reset()
            {
                index = -1;
            }
        }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Returns value as toType: as is when it already is one, else converted.</summary>
        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value))
            {
                return value;
            }
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(toType))
            {
                return Convert.ChangeType(value, toType);
            }
            throw new InvalidCastException("Cannot convert " + value.GetType() + " to " + toType);
        }
    }
}
