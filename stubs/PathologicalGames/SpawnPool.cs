// Stand-in for the pooling asset's SpawnPool: a component holding its prefabs (set by the scene).
// Spawn reuses a despawned instance of the prefab or instantiates one, under the pool's object, and
// activates it where asked; Despawn deactivates it; the pool enumerates the spawned instances.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour, IEnumerable<Transform>
    {
        /// <summary>The prefabs Spawn finds by name.</summary>
        public List<Transform> prefabs = new List<Transform>();

        readonly List<(Transform prefab, Transform instance)> made = new List<(Transform, Transform)>();
        readonly List<Transform> spawned = new List<Transform>();

        public Transform Spawn(string prefabName) => Spawn(Find(prefabName), null);
        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot) => Spawn(Find(prefabName), (pos, rot));
        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot) => Spawn(prefab, (pos, rot));

        public void Despawn(Transform instance)
        {
            Prune();
            if (!spawned.Remove(instance)) { Debug.LogWarning("SpawnPool " + name + ": " + instance + " is not spawned from this pool."); return; }
            instance.gameObject.SetActive(false);
        }

        public IEnumerator<Transform> GetEnumerator() { Prune(); return spawned.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        // Forgets instances that were destroyed (with their scene or by a script).
        void Prune() { made.RemoveAll(m => m.instance == null); spawned.RemoveAll(t => t == null); }

        Transform Find(string prefabName)
        {
            Transform prefab = prefabs.Find(p => p != null && p.name == prefabName);
            if (prefab == null) Debug.LogError("SpawnPool " + name + ": no prefab named " + prefabName + ".");
            return prefab;
        }

        Transform Spawn(Transform prefab, (Vector3 pos, Quaternion rot)? pose)
        {
            if (prefab == null) return null;
            Prune();
            var reuse = made.Find(m => m.prefab == prefab && !spawned.Contains(m.instance));
            Transform t = reuse.instance;
            if (t == null)
            {
                t = pose == null ? Instantiate(prefab) : Instantiate(prefab, pose.Value.pos, pose.Value.rot);
                made.Add((prefab, t));
            }
            else if (pose != null) { t.position = pose.Value.pos; t.rotation = pose.Value.rot; }
            t.SetParent(transform);
            spawned.Add(t);
            t.gameObject.SetActive(true);
            return t;
        }
    }
}
