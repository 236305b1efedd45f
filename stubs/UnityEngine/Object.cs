// Stand-in for the Unity engine (UnityEngine): the base Object with Instantiate, Destroy and the Find functions, plus small enums and attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int id = ++nextId;
        internal bool destroyed;
        string objName = "";

        public virtual string name
        {
            get { return objName; }
            set { objName = value; }
        }

        public int GetInstanceID()
        {
            return id;
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        static bool IsNull(Object o)
        {
            return (object)o == null || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
            {
                return IsNull(a) && IsNull(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone(original, position, rotation);
        }

        static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original is Component c)
            {
                return Clone(c.gameObject, position, rotation) is GameObject go ? go.components[c.gameObject.components.IndexOf(c)] : null;
            }
            if (!(original is GameObject src))
            {
                // MemberwiseClone makes a shallow copy, so lists and other reference fields stay
                // shared with the original. Unity differs: it copies such objects through
                // serialization.
                Object copy = (Object)original.MemberwiseClone();
                copy.id = ++nextId;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(src, null, map);
            var cloned = new List<Component>();
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (!(pair.Key is GameObject from))
                {
                    continue;
                }
                var to = (GameObject)pair.Value;
                foreach (Component comp in from.components.Skip(1))
                {
                    var copy = (Component)comp.MemberwiseClone();
                    copy.id = ++nextId;
                    if (copy is Behaviour b)
                    {
                        b.ResetState();
                    }
                    to.components.Add(copy);
                    map[comp] = copy;
                    cloned.Add(copy);
                }
            }
            foreach (Component copy in cloned)
            {
                for (Type t = copy.GetType(); t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(copy);
                        object r = Remap(v, map);
                        if (!ReferenceEquals(v, r))
                        {
                            f.SetValue(copy, r);
                        }
                    }
                }
            }
            foreach (Component copy in cloned)
            {
                copy.OnCloned();
            }
            root.name = src.name + "(Clone)";
            if (position.HasValue)
            {
                root.transform.position = position.Value;
                root.transform.rotation = rotation.Value;
            }
            else
            {
                root.transform.position = src.transform.position;
                root.transform.rotation = src.transform.rotation;
            }
            Engine.Wake(root);
            return root;
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.activeFlag = src.activeFlag;
            Transform s = src.transform, t = go.transform;
            t.localPosition = s.localPosition;
            t.localRotation = s.localRotation;
            t.localScale = s.localScale;
            if (parent != null)
            {
                t.parentT = parent;
                parent.children.Add(t);
            }
            map[src] = go;
            map[s] = t;
            foreach (Transform child in s.children)
            {
                CopyTree(child.gameObject, t, map);
            }
            return go;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o && map.TryGetValue(o, out Object copy))
            {
                return copy;
            }
            // Only one-dimensional arrays have their elements remapped, so references held in a
            // List<T> still point into the source tree. Unity also remaps references inside
            // serialized lists.
            if (v is Array a && a.Rank == 1)
            {
                var b = (Array)a.Clone();
                if (!a.GetType().GetElementType().IsValueType)
                {
                    for (int i = 0; i < b.Length; i++)
                    {
                        b.SetValue(Remap(b.GetValue(i), map), i);
                    }
                }
                return b;
            }
            return v;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj == null)
            {
                return;
            }
            // Outside a frame, a zero delay destroys the object at once. Unity always defers
            // Destroy until after the current Update loop.
            if (t <= 0f && !Engine.inFrame)
            {
                Engine.DestroyNow(obj);
            }
            else
            {
                Engine.destroyQueue.Add((obj, Time.exactTime + t));
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                go.transform.root.gameObject.keep = true;
            }
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (!go.IsLive || !go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    found.Add(go);
                }
                found.AddRange(go.components.Where(type.IsInstanceOfType));
            }
            return found.ToArray();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public enum Space
    {
        World,
        Self
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
