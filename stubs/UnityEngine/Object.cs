// Stand-in for the Unity engine: objects, components and scripts, with only the members that src/ uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal virtual bool Gone => false;

        public static implicit operator bool(Object o) => !(o is null) && !o.Gone;
        public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>Removes a game object once t seconds have passed, at the end of that frame.</summary>
        public static void Destroy(Object obj, float t = 0) => Host.Doom((GameObject)obj, t);

        /// <summary>Copies the object and its components, the copies' references to the original pointed at the copy.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = (original as GameObject) ?? (original as Component).gameObject;
            var copy = (GameObject)source.MemberwiseClone();
            copy.name += "(Clone)";
            copy.components = new List<Component>();
            var map = new Dictionary<Object, Object> { [source] = copy };
            foreach (var c in source.components)
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is MonoBehaviour m) m.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var k in copy.components)
                for (var type = k.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(k) is Object o && map.TryGetValue(o, out var to)) f.SetValue(k, to);
            copy.transform = (Transform)map[source.transform];
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Objects.Add(copy);
            return (T)map[original];
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf = true;
        internal List<Component> components = new List<Component>();
        internal bool removed;
        internal override bool Gone => removed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.Objects.Add(this);
        }

        /// <summary>
        /// Gives a default Scene whatever the object; in Unity this is the scene the object belongs
        /// to.
        /// </summary>
        public SceneManagement.Scene scene => default;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component
        {
            var c = Activator.CreateInstance<T>();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)components.Find(c => c is T);

        /// <summary>
        /// Gives null for any tag with no matching active object; Unity throws for a tag that is
        /// not defined in its tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Host.Objects.Find(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal override bool Gone => gameObject.removed;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    /// <summary>Positions are world positions; the rotation is about z, so up is the rotated y axis.</summary>
    public class Transform : Component
    {
        /// <summary>
        /// A child's position is stored on its own here and does not follow its parent's moves; in
        /// Unity, moving a parent moves its children.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        public Vector3 up
        {
            get => new Vector3(-MathF.Sin(rotation.radians), MathF.Cos(rotation.radians), 0);
            set => rotation = new Quaternion { radians = MathF.Atan2(-value.x, value.y) };
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        public void StartCoroutine(IEnumerator routine) => Host.Resume(new Host.Routine { owner = this, steps = routine });
    }

    public class SerializeField : Attribute { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
