using UnityEngine;
using Pathfinding;

/// <summary>
/// Loads serialized graphs from a TextAsset, rescans them, and turns off path logging.
/// </summary>
public class GenerateNavMesh : MonoBehaviour
{   
    public TextAsset graph;
    // Start is called before the first frame update
    void Start()
    {
        // Deserializing replaces the current graphs, so the scan must follow to build nodes for
        // them.
        AstarPath.active.data.DeserializeGraphs(graph.bytes);

        AstarPath.active.Scan();
        AstarPath.active.logPathResults = PathLog.None;
    }
}
