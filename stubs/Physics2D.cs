// A plain stand-in for Unity's 2D physics: bodies move by their velocity, box colliders report
// contacts and triggers. Not the engine: nothing is pushed apart and gravity is only stored.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 s1 = transform.localScale, s2 = other.transform.localScale;
            float dx = transform.position.x + offset.x * s1.x - other.transform.position.x - other.offset.x * s2.x;
            float dy = transform.position.y + offset.y * s1.y - other.transform.position.y - other.offset.y * s2.y;
            return Math.Abs(dx) < (size.x * Math.Abs(s1.x) + other.size.x * Math.Abs(s2.x)) / 2
                && Math.Abs(dy) < (size.y * Math.Abs(s1.y) + other.size.y * Math.Abs(s2.y)) / 2;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    internal static class Physics
    {
        private static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        internal static void Reset() => touching.Clear();

        internal static void Step(List<GameObject> live)
        {
            foreach (var body in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b is not null))
            {
                body.transform.position = body.transform.position + (Vector3)(body.velocity * Time.deltaTime);
            }

            var boxes = live.SelectMany(o => o.GetComponents<BoxCollider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            var calls = new List<Action>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (ReferenceEquals(a.gameObject, b.gameObject) || !a.Overlaps(b)) continue;
                    if (a.GetComponent<Rigidbody2D>() is null && b.GetComponent<Rigidbody2D>() is null) continue;
                    bool began = !touching.Contains((a, b));
                    now.Add((a, b));
                    // Triggers get only OnTriggerEnter2D in this stub, while Unity also sends
                    // OnTriggerStay2D; neither contact kind ever gets an exit message here, unlike
                    // Unity.
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (began) calls.Add(Both(a, b, "OnTriggerEnter2D", other => other));
                        continue;
                    }
                    if (began) calls.Add(Both(a, b, "OnCollisionEnter2D", other => new Collision2D { gameObject = other.gameObject }));
                    calls.Add(Both(a, b, "OnCollisionStay2D", other => new Collision2D { gameObject = other.gameObject }));
                }
            }
            touching = now;
            calls.ForEach(call => call());
        }

        // Sends the message to each side's object, handing it what it is told of the other side.
        private static Action Both(BoxCollider2D a, BoxCollider2D b, string message, Func<BoxCollider2D, object> tell) =>
            () => { a.gameObject.Send(message, tell(b)); b.gameObject.Send(message, tell(a)); };
    }
}
