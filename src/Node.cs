using UnityEngine;

/// <summary>
/// One cell of PathRequestManager's grid, kept in the open set's heap while a path is searched.
/// </summary>
public class Node : IHeapItem<Node> {
	public bool walkable;
	public Vector2 worldPosition;
	public int gridX, gridY;
	public int gCost, hCost;
	public Node parent;

	public Node(bool walkable, Vector2 worldPosition, int gridX, int gridY) {
		this.walkable = walkable;
		this.worldPosition = worldPosition;
		this.gridX = gridX;
		this.gridY = gridY;
	}

	public int fCost {
		get { return gCost + hCost; }
	}

	public int HeapIndex { get; set; }

	/// <summary>The cheaper node ranks higher; hCost breaks a tie.</summary>
	public int CompareTo(Node nodeToCompare) {
		int compare = fCost.CompareTo(nodeToCompare.fCost);
		if (compare == 0)
			compare = hCost.CompareTo(nodeToCompare.hCost);
		return -compare;
	}
}
