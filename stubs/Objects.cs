// Stand-in for Unity's object model (Object, GameObject, Component, Transform, MonoBehaviour):
// only the members that the game's scripts and the player call, behaving as Unity documents them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Removes the object and its children from the scene at once.</summary>
        public static void Destroy(Object obj)
        {
            // Unity puts off destruction until after the current frame's updates and can also
            // destroy a single component. This stub removes the object at once, and through the
            // cast it accepts only a GameObject.
            var gameObject = (GameObject)obj;
            gameObject.transform.parent = null;
            gameObject.Remove();
        }

        public static void DestroyObject(Object obj) => Destroy(obj);

        /// <summary>The components of type T on the loaded scene's active objects, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        /// <summary>The loaded scene's objects, in creation order.</summary>
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true, destroyed;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            // Deactivation sends no OnDisable here, unlike Unity; Refresh only handles objects
            // that have become active.
            PlayerLoop.Refresh(this, true);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour)
                PlayerLoop.Refresh(this, false);
            return component;
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// Unity throws for a tag not defined in the project. This stub accepts any tag and returns
        /// an empty array.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

        /// <summary>Calls the message on every live script of this object and its children.</summary>
        public void BroadcastMessage(string methodName, object parameter)
        {
            foreach (var script in components.OfType<MonoBehaviour>().Where(s => s.live).ToArray())
                PlayerLoop.Send(script, methodName, parameter);
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.BroadcastMessage(methodName, parameter);
        }

        internal void Remove()
        {
            destroyed = true;
            scene.Remove(this);
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void DetachChildren()
        {
            foreach (var child in children.ToArray())
                child.parent = null;
        }

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
    }

    /// <summary>A script: the player loop calls its messages by reflection, public or private.</summary>
    public class MonoBehaviour : Component
    {
        internal bool awake, live, started;

        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Run(this, routine);

        public void StartCoroutine(string methodName) => PlayerLoop.Send(this, methodName);

        public void Invoke(string methodName, float time) => StartCoroutine(InvokeLater(methodName, time));

        IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            PlayerLoop.Send(this, methodName);
        }
    }
}
