// Stand-in for the Unity engine: the frame loop and the messages it sends to behaviours.
// Own code written from the game's calls; the start program and the tests step it frame by frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Behaviour> behaviours = new List<Behaviour>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        // Drops the scene, as loading a new one does.
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            Camera.mainCamera = null;
            Time.time = 0f;
            Input.EndFrame();
            Application.isQuitting = false;
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            // Behaviours made during this frame start on the next one.
            Behaviour[] list = behaviours.ToArray();
            foreach (Behaviour b in list)
            {
                if (Runs(b)) Begin(b);
            }
            if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0))
            {
                RaycastHit hit;
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
                {
                    hit.collider.SendMessage(Input.GetMouseButtonDown(0) ? "OnMouseDown" : "OnMouseUp");
                }
            }
            foreach (Behaviour b in list)
            {
                if (!Runs(b)) continue;
                Begin(b);
                Call(b, "Update", null);
            }
            Input.EndFrame();
        }

        static bool Runs(Behaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        static void Begin(Behaviour b)
        {
            if (b.started) return;
            b.started = true;
            Call(b, "Start", null);
        }

        internal static void Enable(GameObject go)
        {
            if (!go.activeSelf) return;
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.enabled) Call(b, "OnEnable", null);
            }
            foreach (Transform child in go.transform.children.ToArray()) Enable(child.gameObject);
        }

        internal static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is Behaviour) behaviours.Remove((Behaviour)c);
        }

        // Calls a message by name, private ones and those of base classes included. An exception
        // is logged with its stack and the caller goes on, as Unity does.
        internal static void Call(Behaviour b, string name, object value)
        {
            MethodInfo method = Find(b.GetType(), name);
            if (method == null) return;
            ParameterInfo[] ps = method.GetParameters();
            object[] args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                object given = i == 0 ? value : null;
                args[i] = given == null && ps[i].HasDefaultValue ? ps[i].DefaultValue : given;
            }
            try
            {
                method.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name)
                    {
                        found = m;
                        break;
                    }
                }
            }
            methods[key] = found;
            return found;
        }
    }
}
