// A plain stand-in for the A* pathfinding package, not the package itself: it keeps the graph data
// it is given and searches no paths.
using UnityEngine;

namespace Pathfinding {
    public enum PathLog { Normal, None }

    public class AstarData {
        /// <summary>
        /// The serialized graphs now loaded.
        /// </summary>
        public byte[] graphs;

        public void DeserializeGraphs(byte[] bytes) {
            graphs = bytes;
        }
    }

    public class AstarPath : MonoBehaviour {
        public static AstarPath active;
        public AstarData data = new AstarData();
        public PathLog logPathResults = PathLog.Normal;

        /// <summary>
        /// The graph data that the last scan built its nodes from.
        /// </summary>
        public byte[] scannedGraphs;

        void Awake() {
            active = this;
        }

        public void Scan() {
            scannedGraphs = data.graphs;
        }
    }

    public class AIPath : MonoBehaviour {
        public float endReachedDistance = 0.2f;
        public Vector3 destination;

        public float remainingDistance {
            get {
                float dx = destination.x - transform.position.x, dy = destination.y - transform.position.y;
                return (float)System.Math.Sqrt(dx * dx + dy * dy);
            }
        }
    }
}
