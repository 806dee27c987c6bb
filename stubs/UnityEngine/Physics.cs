// Stand-in for the Unity engine's physics (UnityEngine): only axis-aligned trigger boxes.
// CharacterController.Move moves its object and sends OnTriggerEnter / OnTriggerExit to the
// trigger BoxColliders whose box its position enters or leaves; nothing blocks it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal bool Contains(Vector3 p)
        {
            Vector3 c = transform.position;
            Vector3 s = Vector3.Scale(transform.lossyScale, size);
            // Only the x and y of the controller's position are tested, as a single point, against
            // an unrotated box centred on the transform; Unity tests the overlap of both
            // colliders' full 3D shapes, including rotation and depth.
            return System.Math.Abs(p.x - c.x) <= System.Math.Abs(s.x) / 2 && System.Math.Abs(p.y - c.y) <= System.Math.Abs(s.y) / 2;
        }
    }

    public class CharacterController : Collider
    {
        readonly HashSet<BoxCollider> m_inside = new HashSet<BoxCollider>();

        public void Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
            List<BoxCollider> boxes = new List<BoxCollider>();
            foreach (GameObject root in Engine.Roots) boxes.AddRange(root.GetComponentsInChildrenAll<BoxCollider>());
            foreach (BoxCollider box in boxes)
            {
                bool live = box.enabled && box.isTrigger && box.gameObject.activeInHierarchy;
                bool inside = live && box.Contains(transform.position);
                if (inside && m_inside.Add(box))
                {
                    Engine.SendMessage(box.gameObject, "OnTriggerEnter", this, true, false);
                    Engine.SendMessage(gameObject, "OnTriggerEnter", box, true, false);
                }
                else if (!inside && m_inside.Remove(box))
                {
                    Engine.SendMessage(box.gameObject, "OnTriggerExit", this, true, false);
                    Engine.SendMessage(gameObject, "OnTriggerExit", box, true, false);
                }
            }
        }
    }

    static class TreeSearch
    {
        internal static IEnumerable<T> GetComponentsInChildrenAll<T>(this GameObject go)
        {
            foreach (T c in go.GetComponents<T>()) yield return c;
            foreach (Transform child in go.transform.m_children.ToList())
                foreach (T c in child.m_gameObject.GetComponentsInChildrenAll<T>()) yield return c;
        }
    }
}
