// Stands for the A* Pathfinding Project: AstarPath, Seeker, Path and grid nodes; with no graph data, a path is the straight line to the target.
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

public enum Heuristic { Manhattan, DiagonalManhattan, Euclidean, None }

namespace Pathfinding
{
	/// <summary>An integer position in millimetres, as nodes store it.</summary>
	public struct Int3
	{
		public const int Precision = 1000;
		public int x, y, z;

		public Int3(int x, int y, int z) { this.x = x; this.y = y; this.z = z; }
		public Int3(Vector3 v) { x = Mathf.RoundToInt(v.x * Precision); y = Mathf.RoundToInt(v.y * Precision); z = Mathf.RoundToInt(v.z * Precision); }

		public static explicit operator Vector3(Int3 i) { return new Vector3(i.x / (float)Precision, i.y / (float)Precision, i.z / (float)Precision); }
		public static explicit operator Int3(Vector3 v) { return new Int3(v); }
		public override string ToString() { return "(" + x + "," + y + "," + z + ")"; }
	}

	public class GraphNode
	{
		public Int3 position;
		public bool Walkable = true;
		public uint Tag;

		public bool walkable { get { return Walkable; } set { Walkable = value; } }
	}

	public struct NNInfo
	{
		public GraphNode node;
		public Vector3 clampedPosition;
	}

	public delegate void OnPathDelegate(Path p);

	public class Path
	{
		public bool error;
		public string errorLog = "";
		public List<Vector3> vectorPath = new List<Vector3>();
		public List<GraphNode> path = new List<GraphNode>();
		readonly List<object> claimed = new List<object>();

		public void Claim(object o) { claimed.Add(o); }
		public void Release(object o) { claimed.Remove(o); }
	}
}

/// <summary>The scene's pathfinder. Nodes sit on a square grid of nodeSize and are made on first use, walkable.</summary>
public class AstarPath : MonoBehaviour
{
	public static AstarPath active;

	public Heuristic heuristic = Heuristic.Euclidean;
	public float nodeSize = 0.5f;
	readonly Dictionary<long, GraphNode> nodes = new Dictionary<long, GraphNode>();

	void Awake() { active = this; }
	void OnDestroy() { if (active == this) active = null; }

	/// <summary>Forgets every node (and the walkability set on them).</summary>
	public void Scan() { nodes.Clear(); }

	public GraphNode FindNode(Vector3 position)
	{
		int cx = Mathf.RoundToInt(position.x / nodeSize), cz = Mathf.RoundToInt(position.z / nodeSize);
		long key = ((long)cx << 32) ^ (uint)cz;
		GraphNode node;
		if (!nodes.TryGetValue(key, out node))
		{
			node = new GraphNode { position = new Int3(new Vector3(cx * nodeSize, position.y, cz * nodeSize)) };
			nodes[key] = node;
		}
		return node;
	}

	public NNInfo GetNearest(Vector3 position) { return new NNInfo { node = FindNode(position), clampedPosition = position }; }

	/// <summary>Paths are computed at once, so there is nothing to wait for.</summary>
	public static void WaitForPath(Path p) { }
}

public class Seeker : MonoBehaviour
{
	public Path StartPath(Vector3 start, Vector3 end) { return StartPath(start, end, null); }

	public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
	{
		var p = new Path();
		p.vectorPath.Add(start);
		p.vectorPath.Add(end);
		if (AstarPath.active != null)
		{
			p.path.Add(AstarPath.active.FindNode(start));
			p.path.Add(AstarPath.active.FindNode(end));
		}
		if (callback != null) callback(p);
		return p;
	}
}
