// Stand-in for the Unity engine's trigger contacts: OnTriggerEnter / OnTriggerExit between overlapping colliders.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Run by Host.Step before Update. A pair of live colliders (box, sphere, CharacterController; active and
    /// enabled; on two scene objects) touches when their world bounds overlap, one is a trigger and one object has a
    /// CharacterController or a Rigidbody (on it or a parent). On the first step of a touch both objects' scripts get
    /// OnTriggerEnter(the other collider); when the pair parts, or one collider is disabled, deactivated or destroyed,
    /// the objects still active get OnTriggerExit. Nothing else of physics: nothing is pushed or blocked.
    /// </summary>
    internal static class Contacts
    {
        static List<(Collider a, Collider b)> touching = new List<(Collider, Collider)>();

        internal static void Step()
        {
            List<Collider> cols = Physics.Live();
            var bounds = new Bounds[cols.Count];
            var moves = new bool[cols.Count];
            for (int i = 0; i < cols.Count; i++)
            {
                bounds[i] = cols[i].bounds;
                GameObject go = cols[i].gameObject;
                moves[i] = go.GetComponent<CharacterController>() != null || go.GetComponentInParent<Rigidbody>() != null;
            }
            var now = new List<(Collider, Collider)>();
            var enter = new List<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (!(moves[i] || moves[j]) || !(a.isTrigger || b.isTrigger) || ReferenceEquals(a.gameObject, b.gameObject)
                        || !bounds[i].Intersects(bounds[j])) continue;
                    int k = Find(touching, a, b);
                    if (k >= 0) now.Add(touching[k]);
                    else { now.Add((a, b)); enter.Add((a, b)); }
                }
            List<(Collider a, Collider b)> was = touching;
            touching = now;
            foreach (var p in was)
                if (Find(now, p.a, p.b) < 0) { Send(p.a, p.b, "OnTriggerExit"); Send(p.b, p.a, "OnTriggerExit"); }
            foreach (var p in enter) { Send(p.Item1, p.Item2, "OnTriggerEnter"); Send(p.Item2, p.Item1, "OnTriggerEnter"); }
        }

        internal static void Reset() => touching.Clear();

        static int Find(List<(Collider a, Collider b)> list, Collider a, Collider b)
        {
            for (int i = 0; i < list.Count; i++)
                if (ReferenceEquals(list[i].a, a) && ReferenceEquals(list[i].b, b) || ReferenceEquals(list[i].a, b) && ReferenceEquals(list[i].b, a)) return i;
            return -1;
        }

        /// <summary>To the scripts (enabled or not, as Unity) of the collider's own object, while it is live and active.</summary>
        static void Send(Collider to, Collider other, string message)
        {
            GameObject go = to.gameObject;
            if (Object.Alive(to) && go is not null && go.activeInHierarchy) go.Receive(message, other);
        }
    }
}
