using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Finds paths for the guards: A* over a grid of nodes laid on the level around this object. A
/// node is unwalkable where a collider on unwalkableMask overlaps it. A request is answered at once.
/// </summary>
public class PathRequestManager : MonoBehaviour {
	public LayerMask unwalkableMask;
	public Vector2 gridWorldSize = new Vector2(20, 20);
	public float nodeRadius = 0.25f;
	static PathRequestManager instance;
	Node[,] grid;
	int gridSizeX, gridSizeY;
	Vector2 worldBottomLeft;

	void Awake () {
		instance = this;
	}

	// The grid is laid once, on the walls that the level holds when it starts.
	void Start () {
		float nodeDiameter = nodeRadius * 2;
		gridSizeX = (int)(gridWorldSize.x / nodeDiameter);
		gridSizeY = (int)(gridWorldSize.y / nodeDiameter);
		worldBottomLeft = (Vector2)transform.position - gridWorldSize * 0.5f;
		grid = new Node[gridSizeX, gridSizeY];
		for (int x = 0; x < gridSizeX; x++) {
			for (int y = 0; y < gridSizeY; y++) {
				Vector2 worldPoint = new Vector2(worldBottomLeft.x + x * nodeDiameter + nodeRadius, worldBottomLeft.y + y * nodeDiameter + nodeRadius);
				bool walkable = Physics2D.OverlapCircle(worldPoint, nodeRadius, unwalkableMask) == null;
				grid[x, y] = new Node(walkable, worldPoint, x, y);
			}
		}
	}

	/// <summary>
	/// Calls back with the node centres after the start's up to the target's and true, or with null
	/// and false when the start or the target is unwalkable or walled off.
	/// </summary>
	public static void RequestPath(Vector3 pathStart, Vector3 pathEnd, Action<List<Vector2>, bool> callback) {
		List<Vector2> path = instance.FindPath(pathStart, pathEnd);
		callback(path, path != null);
	}

	List<Vector2> FindPath(Vector2 startPos, Vector2 targetPos) {
		Node startNode = NodeFromWorldPoint(startPos);
		Node targetNode = NodeFromWorldPoint(targetPos);
		if (!startNode.walkable || !targetNode.walkable)
			return null;

		Heap<Node> openSet = new Heap<Node>(gridSizeX * gridSizeY);
		HashSet<Node> closedSet = new HashSet<Node>();
		startNode.gCost = 0;
		openSet.Add(startNode);
		while (openSet.Count > 0) {
			Node currentNode = openSet.RemoveFirst();
			closedSet.Add(currentNode);
			if (currentNode == targetNode)
				return RetracePath(startNode, targetNode);

			for (int x = currentNode.gridX - 1; x <= currentNode.gridX + 1; x++) {
				for (int y = currentNode.gridY - 1; y <= currentNode.gridY + 1; y++) {
					if (x < 0 || y < 0 || x >= gridSizeX || y >= gridSizeY)
						continue;
					Node neighbour = grid[x, y];
					if (!neighbour.walkable || closedSet.Contains(neighbour))
						continue;
					// Costs are left from earlier searches, so a node not yet in this open set takes the new one.
					int newCostToNeighbour = currentNode.gCost + GetDistance(currentNode, neighbour);
					if (newCostToNeighbour < neighbour.gCost || !openSet.Contains(neighbour)) {
						neighbour.gCost = newCostToNeighbour;
						neighbour.hCost = GetDistance(neighbour, targetNode);
						neighbour.parent = currentNode;
						if (openSet.Contains(neighbour))
							openSet.UpdateItem(neighbour);
						else
							openSet.Add(neighbour);
					}
				}
			}
		}
		return null;
	}

	// The guard stands in the start node, so the path begins with the next one; a target in that
	// same node is the whole path.
	List<Vector2> RetracePath(Node startNode, Node endNode) {
		List<Vector2> path = new List<Vector2>();
		for (Node currentNode = endNode; currentNode != startNode; currentNode = currentNode.parent)
			path.Add(currentNode.worldPosition);
		if (path.Count == 0)
			path.Add(endNode.worldPosition);
		path.Reverse();
		return path;
	}

	Node NodeFromWorldPoint(Vector2 worldPosition) {
		int x = (int)Math.Floor((worldPosition.x - worldBottomLeft.x) / (nodeRadius * 2));
		int y = (int)Math.Floor((worldPosition.y - worldBottomLeft.y) / (nodeRadius * 2));
		return grid[Math.Clamp(x, 0, gridSizeX - 1), Math.Clamp(y, 0, gridSizeY - 1)];
	}

	// 10 a straight step and 14 a diagonal one.
	int GetDistance(Node nodeA, Node nodeB) {
		int dstX = Math.Abs(nodeA.gridX - nodeB.gridX);
		int dstY = Math.Abs(nodeA.gridY - nodeB.gridY);
		if (dstX > dstY)
			return 14 * dstY + 10 * (dstX - dstY);
		return 14 * dstX + 10 * (dstY - dstX);
	}
}
