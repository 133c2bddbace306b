/*
 * Recycles TrackChunkBehavior objects through a queue. GetInstance reactivates the oldest returned
 * one or makes a new child GameObject, and ReturnInstance clears a chunk's extra objects,
 * deactivates it and queues it. Pooled chunks keep their meshes and child objects for their next
 * Init.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Use this class to instantiate and return TrackChunk (track mesh concatenations)
/// </summary>
public class TrackChunkBehaviorPool : MonoBehaviour {
    private static TrackChunkBehaviorPool instance;
 
    void Awake() {
        if (instance == null) {
            instance = this;
            Initialize();
        }
    }

    void Initialize() {
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }

    void OnDestroy() {
        instance = null;
    }

    public static TrackChunkBehaviorPool Instance {
        get {
            if (instance == null) {
                // Searches the scene when no Awake has registered an instance yet.
                instance = FindObjectOfType(typeof(TrackChunkBehaviorPool)) as TrackChunkBehaviorPool;
                instance.Initialize();
            }

            return instance;
        }
    }

    private Queue<TrackChunkBehavior> pool = new Queue<TrackChunkBehavior>();
    public TrackChunkBehavior GetInstance() {
        TrackChunkBehavior behavior;
        if (pool.Count > 0) {
            behavior = pool.Dequeue();
            behavior.gameObject.SetActive(true);
        } else {
            GameObject go = new GameObject();
            go.transform.parent = transform;
            behavior = go.AddComponent<TrackChunkBehavior>();
        }

        return behavior;
    }

    public void ReturnInstance(TrackChunkBehavior behavior) {
        // Runs before deactivation, so the chunk's extra objects are destroyed rather than kept in
        // the pool.
        behavior.Clear();
        behavior.gameObject.SetActive(false);
        pool.Enqueue(behavior);
    }
}
